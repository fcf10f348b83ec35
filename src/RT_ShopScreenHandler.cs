/*
 * Runs the shop panel. It fades in a backdrop and slides into place. When the move ends, it marks
 * AnimationIsDone and, from gameplay, requests a top banner. Fund buttons send consumable purchase
 * requests through ExternalInterfaceHandler with UpdateFund as the callback; UpdateFund adds coins
 * on a "true" result and refreshes the fund labels. Back, Home and Escape exit by
 * RT_DataHandler.LoadShopScreen (1 main menu, 2 gameplay), reversing the animations and
 * re-enabling the caller's input before destroying the panel and backdrop. Home from gameplay
 * instead fades a new backdrop fully in and reloads scene 0. RT_DataHandler.ShopScreen is true
 * while the shop is open.
 */
using UnityEngine;

public class RT_ShopScreenHandler : GUIItemsManager 
{

	public GameObject _TransBgPrefab;
	GameObject mTranBg;
	
	public GUIItemText		    _TotatFundText;
	public GUIItemText		    _RemoveAddsText;
	
	/// <summary>
	/// Stays 1 until the first accepted Escape and is then set to 100, so Escape exits at most
	/// once.
	/// </summary>
	int miTouchCount;
	
	void Start()
	{
		miTouchCount = 1;
		RT_DataHandler.AnimationIsDone = false;
		RT_DataHandler.ShopScreen = true;
		// A stored Purchase value of 1 hides the _RemoveAddsText label. IncreaseFund stores that
		// value after any successful fund purchase.
		if(PlayerPrefs.GetInt("Purchase") == 1)
		{
			_RemoveAddsText.gameObject.SetActive(false);
		}	
		mTranBg = Instantiate(_TransBgPrefab) as GameObject;
		Animations.Fade(mTranBg,0.0f,0.9f,0.4f,0.0f,_EaseType.linear,0,false,false,null);
		// The move's callback, CallAds, sets AnimationIsDone, so Escape is ignored until the panel
		// has arrived.
		Animations.Move(gameObject,gameObject.transform.position,new Vector3(0.0f,0.0f,0.0f),0.4f,0.4f,_EaseType.easeOutQuad,0,false,false,delegate(object fun){ CallAds(); } );
		Init();
		// Shows the current fund on the panel and on the calling screen as soon as the shop opens.
		UpdateFundText();
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		// Clicks act only in the Settled state kept by GUIItemsManager.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "ButtonBack")
			{
				// Leaving with more than 5000 in funds sends achievement request "8"; exactly 5000
				// does not qualify. The same check runs for Home and Escape.
				if(RT_DataHandler.GetTotalFund()>5000)
				{
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"8",null);
				}
				
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				// Other LoadShopScreen values do nothing here, so the shop stays open.
				if(RT_DataHandler.LoadShopScreen == 1)//--Shop From Mainmenu
					ResumeMainMenu();
				else if(RT_DataHandler.LoadShopScreen == 2)//--Shop From GamePlay
					ResumeGamePlay();
			}
			else if(item.name == "ButtonHome")
			{
				if(RT_DataHandler.GetTotalFund()>5000)
				{
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"8",null);
				}
				
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				// Unlike Back, any value other than 1 is treated as gameplay here.
				if(RT_DataHandler.LoadShopScreen == 1)//--Shop From Mainmenu
					ResumeMainMenu();
				else//--Shop From GamePlay
				{ 
					// mTranBg now points at a new backdrop at z = 10. It fades from 0 to 1 and
					// then calls ReloadScene, and loading scene 0 replaces the current scene's
					// non-persistent objects.
					mTranBg = Instantiate(_TransBgPrefab,new Vector3(0.5f,0.5f,10.0f),Quaternion.identity) as GameObject;
					Animations.Fade(mTranBg,0.0f,1.0f,0.5f,0.0f,_EaseType.linear,0,false,false,delegate (object fun){ReloadScene();});
				}
			}
			else if(item.name == "ButtonFund1")//--5k
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1",UpdateFund);
			}
			else if(item.name == "ButtonFund2")//--12k
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"2",UpdateFund);		
			}
			else if(item.name == "ButtonFund3")//--30k
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"3",UpdateFund);		
			}
			else if(item.name == "ButtonFund4")//--75k
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"4",UpdateFund);		
			}
			else if(item.name == "ButtonFund5")//--180k
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"5",UpdateFund);		
			}
			else if(item.name == "ButtonFund6")//--500k
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"6",UpdateFund);		
			}
			
		}
	}
	
	void Update()
	{
		// Follows the same exit rules as Back, but only after the entry animation is done and only
		// once.
		if(Input.GetKeyDown(KeyCode.Escape) && RT_DataHandler.AnimationIsDone == true && miTouchCount == 1)
		{
			miTouchCount = 100;
			
			if(RT_DataHandler.GetTotalFund()>5000)
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"8",null);
			}
			
			RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
			if(RT_DataHandler.LoadShopScreen == 1)//--Shop From Mainmenu
				ResumeMainMenu();
			else if(RT_DataHandler.LoadShopScreen == 2)//--Shop From GamePlay
				ResumeGamePlay();
			
		}
	
	}
	
	/// <summary>
	/// Any successful coin purchase also stores Purchase = 1 and hides the label, which is the same
	/// value Start checks.
	/// </summary>
	void IncreaseFund(int _noOfCoins)
	{
		// Adds to the stored total, e.g. 12000 bought on top of 3000 gives 15000.
		RT_DataHandler.SetTotalFund(RT_DataHandler.GetTotalFund()+_noOfCoins);
		PlayerPrefs.SetInt("Purchase",1);
		_RemoveAddsText.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Callback for purchase requests. Only a result of "true" changes funds; the labels refresh in
	/// every case, including failure. Non-consumable results and unknown IDs add nothing. Example:
	/// ID "3" with "true" adds 30000.
	/// </summary>
	void UpdateFund( eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
	{
		if(result == "true")
		{
			switch(requestType)
			{
				case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				break;
				case eEXTERNAL_REQ_TYPE.InAppConsumable:
				{
					switch(requestedID)
					{
						case "1":
							IncreaseFund(5000);
						break;
						case "2":
							IncreaseFund(12000);
						break;
						case "3":
							IncreaseFund(30000);
						break;
						case "4":
							IncreaseFund(75000);
						break;
						case "5":
							IncreaseFund(180000);
						break;
						case "6":
							IncreaseFund(500000);
						break;
					}
				}
				break;
			}
		}
		UpdateFundText();
	}
	
	/// <summary>
	/// Both exits move the panel to y = 1 and fade the backdrop out. The fade's callback does the
	/// cleanup.
	/// </summary>
	void ResumeMainMenu()
	{
		Animations.Move(gameObject,gameObject.transform.position,new Vector3(0.0f,1.0f,0.0f),0.4f,0.0f,_EaseType.easeInQuad,0,false,false,null);								
		Animations.Fade(mTranBg,0.5f,0.0f,0.4f,0.3f,_EaseType.linear,0,false,false,delegate(object fun){EnableMainMenuButtons();});
	}
	
	void ResumeGamePlay()
	{
		Animations.Move(gameObject,gameObject.transform.position,new Vector3(0.0f,1.0f,0.0f),0.4f,0.0f,_EaseType.easeInQuad,0,false,false,null);								
		Animations.Fade(mTranBg,0.5f,0.0f,0.4f,0.3f,_EaseType.linear,0,false,false,delegate(object fun){EnableGamePlayButtons();});
	}
	
	/// <summary>
	/// MainMenuHandler is found by name, and its buttons are restored only if it exists. The shared
	/// flags are reset whether or not it is found.
	/// </summary>
	void EnableMainMenuButtons()
	{
		GameObject temp = GameObject.Find("MainMenuHandler");
		
		if(temp)
		{
			MainMenuHandler mHandler = temp.GetComponent("MainMenuHandler") as MainMenuHandler;
			mHandler.EnableAllButtons();
			mHandler._PopUpScreenObject.GetComponent<TableselectionPopUpHandler>()._tableselectionPopUpHandler._ButtonTableSelection2.setDisabled(false);
			mHandler._PopUpScreenObject.GetComponent<TableselectionPopUpHandler>()._tableselectionPopUpHandler._ButtonTableSelection3.setDisabled(false);

		}
		RT_DataHandler.AnimationIsDone = true;
		RT_DataHandler.ShopScreen = false;
		DestroyShopScreen();
	}
	
	/// <summary>
	/// Re-enables buttons and touch on the bet-selection singleton, including the touch that the
	/// pop-up's Shop path turned off.
	/// </summary>
	void EnableGamePlayButtons()
	{
		RT_DataHandler.AnimationIsDone = true;
		RT_BetSelection._rT_BetSelectionInstance.SetAllButtonEnable(true);
		RT_BetSelection._rT_BetSelectionInstance.SetTouchEnable(true);
		RT_DataHandler.ShopScreen = false;
		DestroyShopScreen();
	}
	
	void DestroyShopScreen()
	{
		Destroy(mTranBg);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// The flag is held by RT_DataHandler rather than by this scene's objects, so it is cleared
	/// before scene 0 loads.
	/// </summary>
	void ReloadScene()
	{
		RT_DataHandler.ShopScreen = false;
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// From the main menu, both labels show the stored total. From gameplay, the total minus
	/// RT_RouletteData's current bet amount is written back to _TotalFund and shown; e.g. a total
	/// of 20000 with 1500 bet shows 18500. Labels update only if the named screen object is found.
	/// </summary>
	void UpdateFundText()
	{
		if(RT_DataHandler.LoadShopScreen == 1)
		{
			GameObject temp = GameObject.Find("MainMenuHandler");
			
			if(temp)
			{	
				temp.GetComponent<MainMenuHandler>()._TotalFundText.guiText.text = "" + RT_DataHandler.GetTotalFund();
				_TotatFundText.guiText.text = "" + RT_DataHandler.GetTotalFund();
			}
		}
		else if(RT_DataHandler.LoadShopScreen == 2)
		{
			RT_RouletteData._rT_RouletteData._TotalFund = RT_DataHandler.GetTotalFund() - RT_RouletteData._rT_RouletteData._BettingAmount;
			GameObject temp = GameObject.Find("GamePlayScreen");
			
			if(temp)
			{
				temp.GetComponent<GamePlayScreenHandler>()._TotalFundText.guiText.text = "" + RT_RouletteData._rT_RouletteData._TotalFund;
				_TotatFundText.guiText.text = "" + RT_RouletteData._rT_RouletteData._TotalFund;	
			}
		}
	}
	
	/// <summary>
	/// Runs when the entry move ends. It unlocks Escape and, only from gameplay, requests a top
	/// banner with an empty ID.
	/// </summary>
	void CallAds()
	{
		RT_DataHandler.AnimationIsDone = true;
		if(RT_DataHandler.LoadShopScreen == 2)
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty,null);
	}
	
	
}
