/*
 * Animates the table camera and the coin camera together between the table view and a wheel view,
 * and chains game steps in the animation callbacks. Start moves both cameras to the play position
 * and then starts the coin animation. CameraMovement turns both toward the wheel and starts wheel
 * rotation when the table camera's turn ends. ResetCamera brings them back, then resets wheel
 * status and calls MoveUpCoins.
 */
using UnityEngine;

public class RT_CameraHandler : MonoBehaviour
{
	
	/// <summary>
	/// Set in Start; other components call the camera moves through it.
	/// </summary>
	public static RT_CameraHandler _rT_CameraHandler=null;
	
	GameObject mTableCamera;
	GameObject mCoinCamera;
    public Vector3 _CameraGamePlayPosition;
	Vector3 mCameraInitialPosition;
	Vector3 mCameraWheelPosition;
	Vector3 mCameraWheelRotation;
	
	void Start()
	{
		
		_rT_CameraHandler=this;
		// These three vectors are fixed here, so any Inspector value of _CameraGamePlayPosition is
		// replaced.
		_CameraGamePlayPosition=new Vector3(-0.35f,2.5f,-0.1f);
		mCameraWheelPosition=new Vector3( 3.19f,1.38f,0.82f);
		mCameraWheelRotation=new Vector3(53f,217f,4.24f);
		mTableCamera=RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._TableCamera;
		mCoinCamera=RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._CoinCamera;
		StartCameraAnimation(mTableCamera,_CameraGamePlayPosition,0.2f);
		
		
	}
	
	public void CameraMovement(GameObject RCamera)
	{
		// The rotation starts from (90, 180, 0), not from the camera's current rotation. Only the
		// table camera's rotation callback starts the wheel, after a 0.2-second delay plus 1.5
		// seconds.
		Animations.Rotate(RCamera,new  Vector3(90f,180f,0f),mCameraWheelRotation,1.5f,0.2f,
				 _EaseType.easeOutQuad,0,false,false,delegate(object fun){
					RT_RouletteWheelManager._rT_RouletteWheelManager.StartRotation();
				 });
		Animations.Move(RCamera,RCamera.transform.position,mCameraWheelPosition,1.5f,0.2f,
				 _EaseType.easeOutQuad,0,false,false,null);
		
		mCoinCamera.camera.depth=0;		
		Animations.Rotate(mCoinCamera,new  Vector3(90f,180f,0f),mCameraWheelRotation,1.5f,0.2f,
				 _EaseType.easeOutQuad,0,false,false,null);
		Animations.Move(mCoinCamera,mCoinCamera.transform.position,mCameraWheelPosition,1.5f,0.2f,
				 _EaseType.easeOutQuad,0,false,false,null);
		
	}
	public void ResetCamera(GameObject RCamera,Vector3 Pos,float Delay,bool status)
	{
		// Both cameras rotate from (52.5, 214, 0) back to (90, 180, 0), while Pos and Delay set
		// their destination and wait. When their rotations end, the wheel status is reset and
		// MoveUpCoins is called.
		RT_RouletteWheelManager._rT_RouletteWheelManager.FadeInScreenGUI(status);
		Animations.Rotate(RCamera,new  Vector3(52.5f,214f	,0f),new  Vector3(90f,180f,0f),1.5f,Delay,_EaseType.easeOutQuad,0,false,false,delegate(object fun){
					
			 RT_RouletteWheelManager._rT_RouletteWheelManager.ResetWheelStatus();
				 });
		Animations.Move(RCamera,RCamera.transform.position,Pos,1.5f,Delay,_EaseType.easeOutQuad,0,false,false,null);
		
		
		Animations.Rotate(mCoinCamera,new  Vector3(52.5f,214f	,0f),new Vector3(90f,180f,0f),1.5f,Delay,_EaseType.easeOutQuad,0,false,false,delegate(object fun){
					
			 RT_ObjectInstantiator._rT_ObjectInstantiatorInstance.MoveUpCoins();
				 });
		Animations.Move(mCoinCamera,mCoinCamera.transform.position,Pos,1.5f,Delay,_EaseType.easeOutQuad,0,false,false,null);
	}
	
    public void StartCameraAnimation(GameObject RCamera,Vector3 Pos,float Delay)
	{
		// Both cameras move and rotate identically. CoinStartAnimation runs only when the table
		// camera's move ends.
		Animations.Rotate(RCamera,new  Vector3(52.5f,214f	,0f),new  Vector3(90f,180f,0f)
							,1.5f,Delay,_EaseType.easeOutQuad,0,false,false,null);
		Animations.Move(RCamera,RCamera.transform.position,Pos,1.5f,Delay,_EaseType.easeOutQuad,0,false,false,delegate(object fun){
			
			             RT_ObjectInstantiator._rT_ObjectInstantiatorInstance.CoinStartAnimation();
						});
		Animations.Rotate(mCoinCamera,new  Vector3(52.5f,214f	,0f),new Vector3(90f,180f,0f),
						  1.5f,Delay,_EaseType.easeOutQuad,0,false,false,null);
		
		Animations.Move(mCoinCamera,mCoinCamera.transform.position,Pos,1.5f,Delay,_EaseType.easeOutQuad,0,false,false,
						null);
	}
}
