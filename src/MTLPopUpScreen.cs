/*
 * Shows a short banner that slides in and out of view and then removes itself. Start hides the
 * banner ads, shows the one amount image that matches the current table range, and chains two
 * moves, down and then up. DestroyThis ends the banner: it restores the top banner ad and unlocks
 * the bet selection screen.
 */
using UnityEngine;

public class MTLPopUpScreen : GUIItemsManager {
	public GameObject[] _AmountTexture;
	public GameObject _TransBgPrefab;
	
	// Use this for initialization
	void Start () {
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
		this.gameObject.name = "MAXLIMIT";
		Init();
		// Only the image whose index equals _AmountRange - 1 is shown; for example, a range of 2
		// shows index 1. The loop stops at three images, so a range of 4 shows none of them.
		for(int i=0;i<3;i++){
			if(i == RT_RouletteData._AmountRange -1){
				_AmountTexture[i].SetActive(true);
			}
			else{
				_AmountTexture[i].SetActive(false);
			}
		}
		Animations.Move(gameObject,gameObject.transform.position,new Vector3(0f,-0.24f,0f),0.5f,0.5f,_EaseType.easeOutBounce,0,false,false,delegate(object fun)
		{
			Animations.Move(gameObject,gameObject.transform.position,new Vector3(0f,0.24f,0f),0.5f,1f,_EaseType.easeInQuad,0,false,false,delegate(object fu){
				DestroyThis();
			});
		});
	}
	void ResumeGameplay()
	{
		Animations.Move(gameObject, gameObject.transform.position, Vector3.zero, 0.5f, 0.0f, _EaseType.linear, 0, false, false,
			delegate(object fun)
			{
				DestroyThis();
			});
		
	}
	void DestroyThis()
	{
		// Undoes the ad hiding done in Start, and gives input back to the bet selection screen
		// before the object goes away.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty,null);
		RT_BetSelection._rT_BetSelectionInstance.SetTouchEnable(true);
		RT_BetSelection._rT_BetSelectionInstance.SetAllButtonEnable(true);
		Destroy(gameObject);
		
	}
}
