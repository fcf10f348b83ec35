/*
 * Runs a modal pop-up that slides in over a fading backdrop and offers Ok or Shop. Start spawns
 * the backdrop and moves the panel in. The move's callback sets RT_DataHandler.AnimationIsDone,
 * and Escape is ignored until then. Ok or Escape reverses both animations and uses
 * RT_DataHandler.LoadShopScreen (1 main menu, 2 gameplay) to choose which screen's input to
 * restore before the panel and backdrop are destroyed. Shop spawns the shop prefab and destroys
 * this pop-up when its exit move ends. RT_DataHandler.FundScreen is true from Start until
 * teardown.
 */
using UnityEngine;

public class NMFPopUpHandler : GUIItemsManager 
{
	
	public GameObject _TransBgPrefab;
	GameObject mTranBg;
	
	public GameObject _ShopPagePrefab;
	
	/// <summary>
	/// Set to 1 in Start and to 100 on the first accepted Escape, so Escape can trigger the exit at
	/// most once.
	/// </summary>
	int miTouchCount;
	
	void Start()
	{
		miTouchCount = 1;
		RT_DataHandler.AnimationIsDone = false;
		RT_DataHandler.FundScreen = true;
		mTranBg = Instantiate(_TransBgPrefab) as GameObject;
		Animations.Fade(mTranBg,0.0f,0.9f,0.6f,0.0f,_EaseType.linear,0,false,false,null);
		// The completion callback sets AnimationIsDone, which is what unlocks Escape in Update.
		Animations.Move(gameObject,gameObject.transform.position,new Vector3(0.0f,-1.0f,0.0f),0.4f,0.3f,_EaseType.easeOutQuad,0,false,false,delegate(object fun){AnimationIsDone();});
	
		if(RT_ObjectInstantiator._rT_ObjectInstantiatorInstance)
		RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._CoinCamera.camera.depth = 0.0f;
		Init();
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && RT_DataHandler.AnimationIsDone == true && miTouchCount == 1)
		{
			miTouchCount = 100;
			RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
			// A LoadShopScreen value other than 1 or 2 leaves the pop-up open while Escape stays
			// locked.
			if(RT_DataHandler.LoadShopScreen == 1)//--Shop From Mainmenu
					ResumeMainMenuScreen();
			else if(RT_DataHandler.LoadShopScreen == 2)//--Shop From GamePlay
					ResumeGameplayScreen();
			
		}
	
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		// Clicks are ignored unless the inherited manager state is Settled.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "ButtonOk")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				if(RT_DataHandler.LoadShopScreen == 1)//--Shop From Mainmenu
					ResumeMainMenuScreen();
				else if(RT_DataHandler.LoadShopScreen == 2)//--Shop From GamePlay
					ResumeGameplayScreen();
				
			}
			else if(item.name == "ButtonShop")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._AddAmount);
				// The backdrop fades out and the panel moves back to the origin, and this pop-up
				// is destroyed when the move finishes. The shop prefab is spawned at once, and the
				// buttons are disabled so no second click lands during the exit.
				Animations.Fade(mTranBg,0.6f,0.0f,0.5f,0.0f,_EaseType.linear,0,false,false,null);
				Animations.Move(gameObject,gameObject.transform.position,new Vector3(0.0f,0.0f,0.0f),0.5f,0.0f,_EaseType.easeOutQuad,0,false,false,delegate(object fun){DestroyNMFScreen();});
				Instantiate(_ShopPagePrefab);
				DisableAllButtons();
				// From gameplay, table touches stay off until the shop screen re-enables them on
				// its own exit.
				if(RT_DataHandler.LoadShopScreen == 2)
					RT_BetSelection._rT_BetSelectionInstance.SetTouchEnable(false);
			}
		}

	}
	
	/// <summary>
	/// Both resume paths move the panel to the origin and fade the backdrop out. The fade's
	/// callback, not the move's, does the cleanup.
	/// </summary>
	void ResumeGameplayScreen()
	{
		Animations.Move(gameObject,gameObject.transform.position,Vector3.zero,0.4f,0.0f,_EaseType.easeInQuad,0,false,false,null);								
		Animations.Fade(mTranBg,0.6f,0.0f,0.4f,0.3f,_EaseType.linear,0,false,false,delegate(object fun){ResumeGamePlay();});
	}
	
	void ResumeMainMenuScreen()
	{
		Animations.Move(gameObject,gameObject.transform.position,Vector3.zero,0.4f,0.0f,_EaseType.easeInQuad,0,false,false,null);								
		Animations.Fade(mTranBg,0.6f,0.0f,0.4f,0.3f,_EaseType.linear,0,false,false,delegate(object fun){EnableMainMenuButtons();});
		
	}
	
	/// <summary>
	/// Restores touch and button input on the bet-selection singleton before destroying the pop-up.
	/// </summary>
	void ResumeGamePlay()
	{
		RT_DataHandler.FundScreen = false;
		RT_BetSelection._rT_BetSelectionInstance.SetTouchEnable(true);
		RT_BetSelection._rT_BetSelectionInstance.SetAllButtonEnable(true);
		DestroyNMFScreen();
	}
	
	/// <summary>
	/// MainMenuHandler is looked up by name, and if it is not found only the teardown runs. Table
	/// selection buttons 2 and 3 are re-enabled through the component on the handler's pop-up
	/// screen object.
	/// </summary>
	void EnableMainMenuButtons()
	{
		RT_DataHandler.FundScreen = false;
		GameObject temp = GameObject.Find("MainMenuHandler");
		
		if(temp)
		{
			MainMenuHandler mHandler = temp.GetComponent("MainMenuHandler") as MainMenuHandler;
			mHandler.EnableAllButtons();
			mHandler._PopUpScreenObject.GetComponent<TableselectionPopUpHandler>()._tableselectionPopUpHandler._ButtonTableSelection2.setDisabled(false);
			mHandler._PopUpScreenObject.GetComponent<TableselectionPopUpHandler>()._tableselectionPopUpHandler._ButtonTableSelection3.setDisabled(false);
			
		}
		DestroyNMFScreen();
	}
	
	/// <summary>
	/// The backdrop is a separate root instance, so it has to be destroyed on its own alongside the
	/// panel.
	/// </summary>
	void DestroyNMFScreen()
	{
		RT_DataHandler.FundScreen = false;
		Destroy(mTranBg);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Called from the entry move's callback to set the shared flag that lets Escape act.
	/// </summary>
	void AnimationIsDone()
	{
		RT_DataHandler.AnimationIsDone = true;
	}
}
