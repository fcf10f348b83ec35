/*
 * Builds the main menu backdrop from three prefabs: a camera, a background and a wheel. Each is
 * sized to the current screen, and the wheel is set turning. BGExitAnimation fades out the
 * background and the wheel, then destroys all three objects when the background fade ends.
 */
using UnityEngine;

public class MainMenuBGHandler : MonoBehaviour {
	public GameObject 	_BackGround;
	public GameObject 	_Wheel;
	public GameObject 	_Camera;
	
	private GameObject	mBackGround;
	private GameObject	mWheel;
	private GameObject	mCamera;
	
	// Use this for initialization
	void Start () {
		mCamera = Instantiate(_Camera) as GameObject;
		// The orthographic size follows the screen height; for example, a 768 pixel tall screen
		// gives 3.84.
		mCamera.camera.orthographicSize = Screen.height/200.0f;
		
		mBackGround = Instantiate(_BackGround) as GameObject;
		// At 1024x768 the background scale is 10.24 by 7.68. A 2048 pixel wide screen doubles the
		// X scale to 20.48.
		mBackGround.transform.localScale = new Vector3(10.24f * (Screen.width/(1024.0f)), 7.68f * (Screen.height/(768.0f)),1.0f);
		
		mWheel = Instantiate(_Wheel) as GameObject;
		// Both axes of the scale use the height ratio, so the wheel keeps its shape. Its position
		// uses the width ratio for X and the height ratio for Y.
		mWheel.transform.localScale = new Vector3(mWheel.transform.localScale.x * (Screen.height/(768.0f)), mWheel.transform.localScale.y * (Screen.height/(768.0f)),1.0f);
		mWheel.transform.position = new Vector3(mWheel.transform.position.x * (Screen.width/(1024.0f)), mWheel.transform.position.y * (Screen.height/(768.0f)), -1.0f);	
		
		Animations.Rotate(mWheel,Vector3.zero,new Vector3(0.0f,0.0f,-360.0f),4.0f,0.5f,_EaseType.linear,-1,false,false,null);
		
	}
	
	private void DestroyMainMenuBg()
	{
		Destroy(mBackGround);
		Destroy(mWheel);
		Destroy(mCamera);
	}
	
	public void BGExitAnimation()
	{
		// The wheel fade has no callback of its own. The three objects are destroyed in the
		// background fade's callback, and both fades last 0.5 seconds.
		Animations.Fade(mBackGround,1.0f,0.0f,0.5f,0.0f,_EaseType.linear,0,false,false,delegate(object fun){
			DestroyMainMenuBg();
		});
		
		Animations.Fade(mWheel,1.0f,0.0f,0.5f,0.0f,_EaseType.linear,0,false,false,null);
	}
	
}
