/*
 * Runs the main menu screen. Awake restores saved settings from RT_DataHandler: sound, the
 * highlighted table, the limits of the reel buttons and the fund text. Start shows the ads,
 * creates the table selection popup and the slot reel, and sets up the coin collect button.
 * OnSelectedEvent handles button presses by GameObject name. Update counts down a four hour wait
 * between free coin collections. The Play button copies the chosen bet range into RT_RouletteData,
 * then either loads the gameplay screen or opens a low funds screen. TableselectionPopUpHandler
 * finds this object by the name "MainMenuHandler" and changes its public fields directly.
 */
using UnityEngine;
using System;

public class MainMenuHandler : GUIItemsManager
{
	public AudioClip 		_GamePlayClip;
    public GameObject 		_ShopScreen;
    public GameObject 		_PopUpScreen;
	public GameObject 		_NMFScreen;
    public GUIItemButton	_TableSelectionTabButton;
    public GUIItemText		_TotalFundText;
	public GameObject 		_TransBGObject;
	private GameObject		mTransBg;

	public GUIItemButton	_CollectCoinButton;
	public GameObject		_TimerPlaceHolder;
    public GUIItemText		_TimerText;
    public GameObject		_PopUpScreenObject;

    /// <summary>
    /// This is true while the table selection popup is open.
    /// TableselectionPopUpHandler.SetAllButtonDisableStatus clears it.
    /// </summary>
    public bool				_TableSelectionBtnPressed;
	/// <summary>
	/// Makes sure the zero branch in Update runs only once per countdown. Collecting coins clears
	/// it.
	/// </summary>
	private bool			mRemainingTimeIsZero;
	/// <summary>
	/// Once this is set, Update stops writing the countdown into the timer text.
	/// </summary>
	private bool			mStopTimer;
	
	private DateTime 		mLastCollectedTime;
	/// <summary>
	/// The time when coins can be collected again: the last collection time plus four hours.
	/// </summary>
	private DateTime 		mTimeAfterDelay; 
	
    public GameObject[]		_SelecteTable;
	
	public GameObject		_CollectNowTexture;
	public GameObject		_WaitForTexture;
	
	public GameObject		_SlotCamera;
	public GameObject		_MinAmountReel; 
	private GameObject		mSlotCamera;
	private GameObject		mMinAmountReel;	   
	
	public GUIItemButton 	_ButtonMoveUp;
	public GUIItemButton	_ButtonMoveDown;
	
	public GUIItemButton	_SoundButton;
	public Texture2D[]		_SoundOnTexture;
	public Texture2D[]		_SoundOffTexture;
	
	/// <summary>
	/// The chosen bet range, from 1 to 4. It is always the saved slot position plus one.
	/// </summary>
	private int				mAmountRange;
	/// <summary>
	/// The lowest total fund needed to start the chosen range. It is set on Play.
	/// </summary>
	private int				miMinAmount;
	
	// Use this for initialization
	void Awake () 
	{
		// The default range. Start changes it to match the saved slot position.
		mAmountRange = 1;
		RT_DataHandler.SetFirstTimeLaunch();
		
		mLastCollectedTime = RT_DataHandler.GetLastCollectedTime();
		// For example, a collection at 10:00 makes coins available again at 14:00.
		mTimeAfterDelay = mLastCollectedTime.Add(new TimeSpan(0,4,0,0));
		
		if(RT_DataHandler.GetSoundValue() == 1)
		{
			ChangeSoundTexture(_SoundOnTexture);
			AudioListener.volume = 1.0f;
		}
		else 
		{
			ChangeSoundTexture(_SoundOffTexture);
			AudioListener.volume = 0.0f;
		}
		
		// Highlights the table marker that matches the saved main table value, counted from 1; a
		// value of 2 shows index 1.
		for(int i=0;i<_SelecteTable.Length;i++)
		{
			if(i==RT_DataHandler.GetMainTableSelectionBtnValue() - 1)
			{
				_SelecteTable[i].SetActive(true);
			}
			else
			{
				_SelecteTable[i].SetActive(false);
			}
		}
		
		// Slot position 0 is the top of the reel and 3 is the bottom. The button that would move
		// past either end is disabled.
		if(RT_DataHandler.GetSlotobjectPos() == 0)
		{
			_ButtonMoveUp.setDisabled(true);
			_ButtonMoveDown.setDisabled(false);
		}
		else if(RT_DataHandler.GetSlotobjectPos() == 3)
		{
			_ButtonMoveUp.setDisabled(false);
			_ButtonMoveDown.setDisabled(true);
		}
		else
		{
			_ButtonMoveUp.setDisabled(false);
			_ButtonMoveDown.setDisabled(false);
		}
		
		_TotalFundText.guiText.text = "" + RT_DataHandler.GetTotalFund();
	}
	
	void Start()
	{
		// The flag is kept in RT_DataHandler and stays true once set, so the full screen ad is
		// requested only the first time this check runs.
		if (!RT_DataHandler.CallFullScreenAd)
        {
            RT_DataHandler.CallFullScreenAd = true;
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
        }  
		// Sent only when the total fund is strictly above 5000.
		if(RT_DataHandler.GetTotalFund() > 5000)
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "8", null);
		
		Input.multiTouchEnabled = false;
		Init();
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty,null);
		// TableselectionPopUpHandler looks this object up by this exact name, so renaming it
		// breaks the popup's links back to the menu.
		gameObject.name = "MainMenuHandler";
		
		Animations.Scale(_CollectNowTexture,_CollectNowTexture.transform.localScale,_CollectNowTexture.transform.localScale - new Vector3(0.05f,0.01f,1.0f),
						 1.0f,0.0f,_EaseType.linear,-1,false,true,null);
		
		
		_PopUpScreenObject = Instantiate(_PopUpScreen) as GameObject;
		
		CreateSlotObjects();
		
		// The reel sits at y = -1.3 times the slot position. For example, position 2 puts it at
		// -2.6 with range 3. Any other saved value leaves the range at 1 and does not move the
		// reel.
		if(RT_DataHandler.GetSlotobjectPos() == 0)
		{
			mAmountRange = 1;
			mMinAmountReel.transform.position = new Vector3(mMinAmountReel.transform.position.x,0f,mMinAmountReel.transform.position.z);
		}
		else if(RT_DataHandler.GetSlotobjectPos() == 1)
		{
			mAmountRange = 2;
			mMinAmountReel.transform.position = new Vector3(mMinAmountReel.transform.position.x,-1.3f,mMinAmountReel.transform.position.z);
		}
		else if(RT_DataHandler.GetSlotobjectPos() == 2)
		{
			mAmountRange = 3;
			mMinAmountReel.transform.position = new Vector3(mMinAmountReel.transform.position.x,-2.6f,mMinAmountReel.transform.position.z);
		}
		else if(RT_DataHandler.GetSlotobjectPos() == 3)
		{
			mAmountRange = 4;
			mMinAmountReel.transform.position = new Vector3(mMinAmountReel.transform.position.x,-3.9f,mMinAmountReel.transform.position.z);
		}

		 
		// If the wait is already over, the button is enabled at once. mRemainingTimeIsZero is
		// still false, so on the first frame Update still runs its zero branch a single time.
		double remainingTime = (mTimeAfterDelay - DateTime.Now).TotalSeconds;
		
		// Testing the Unity object as a bool skips both branches when no collect button is
		// assigned.
		if(remainingTime <= 0 && _CollectCoinButton)
		{
			_CollectCoinButton.setDisabled(false);
			_CollectNowTexture.SetActive(true);
			_WaitForTexture.SetActive(false);
			
			mStopTimer = true;
		}
		else if(_CollectCoinButton)
		{
			_CollectCoinButton.setDisabled(true);
			_CollectNowTexture.SetActive(false);
			_WaitForTexture.SetActive(true);		
		}
    }

    public override void OnSelectedEvent(GUIItem item)
    {
		// Presses are ignored unless the manager has settled.
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
			if(item.name == "ButtonTableSelection1")  
			{	
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				// The tab button toggles the popup. Closing slides it back to the origin and
				// enables the tab again when the move ends. Opening drops it to y -0.22 and
				// enables its table buttons only when the bounce ends.
				if (_TableSelectionBtnPressed) 
				{
					Animations.Move(_PopUpScreenObject, _PopUpScreenObject.transform.position, new Vector3(0f, 0f, 0f), 0.4f, 0.0f, _EaseType.easeOutQuad, 0, false, false,
                        delegate(object fun)
                        {
                            _TableSelectionTabButton.setDisabled(false);
                        });
					_TableSelectionBtnPressed = false;
					SetButtonDisableStatus(true);
				}
				else 
				{
					Animations.Move(_PopUpScreenObject, _PopUpScreenObject.transform.position, new Vector3(0f, -0.22f, 0f), 0.5f, 0.0f, _EaseType.easeOutBounce, 0, false, false, 
                        delegate(object fun)
                        {
                            SetButtonDisableStatus(false);
                        });
					_TableSelectionBtnPressed = true;
					_TableSelectionTabButton.setDisabled(true);
				}
			}
				
			else if(item.name == "ButtonPlay")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				Camera.main.audio.clip = _GamePlayClip;
				Camera.main.audio.Play();
				// The range sets the table maximum and the entry minimum: 1 gives 100 and 0, 2
				// gives 5000 and 50, 3 gives 50000 and 1000, and 4 gives 999999999 and 5000.
				if(mAmountRange == 1)
				{
					RT_RouletteData._AmountRange = 1;
					RT_RouletteData._MaxTableBet = 100;
					miMinAmount = 0;
				}
				else if(mAmountRange == 2)
				{
					RT_RouletteData._AmountRange = 2;
					RT_RouletteData._MaxTableBet = 5000;
					miMinAmount = 50;
				}
				else if(mAmountRange == 3)
				{
					RT_RouletteData._AmountRange = 3;
					RT_RouletteData._MaxTableBet = 50000;
					miMinAmount = 1000;
				}
				else if(mAmountRange == 4)
				{
					RT_RouletteData._AmountRange = 4;
					RT_RouletteData._MaxTableBet = 999999999;
					miMinAmount = 5000;
				}
				
				// For example, range 3 with 800 in funds fails, because 800 is below 1000, and
				// opens the low funds screen instead.
				if (RT_DataHandler.GetTotalFund() >= miMinAmount)
				{
					// Sets the timer text alpha to zero, so it disappears while the menu fades
					// out.
					_TimerText.guiText.material.color = new Color(_TimerText.guiText.material.color.r,_TimerText.guiText.material.color.g,_TimerText.guiText.material.color.b,0.0f);
	                RT_RouletteData._TableType = RT_DataHandler.GetMainTableSelectionBtnValue();
	                // Fades out the reel, the backdrop and the popup, and fades in a cover that is
	                // destroyed when its fade ends. Then the gameplay screen is loaded.
	                ExitAnimation();
					mTransBg = Instantiate(_TransBGObject) as GameObject;
					Animations.Fade(mTransBg,0.0f,1.0f,0.5f,0.0f,_EaseType.linear,0,false,true,delegate(object fun){
						Destroy(mTransBg);
					});
					RT_DataHandler.LoadShopScreen = 2;
	                _screenManager.LoadScreen("GamePlayScreen");
                }
                else
                {
					// Locks the menu and the popup's table buttons behind the low funds screen.
					// The shop flag is set to 1 here and to 2 on the path into gameplay.
					DisableAllButtons();
                    _PopUpScreenObject.GetComponent<TableselectionPopUpHandler>()._ButtonTableSelection2.setDisabled(true);
                    _PopUpScreenObject.GetComponent<TableselectionPopUpHandler>()._ButtonTableSelection3.setDisabled(true);
                    RT_DataHandler.LoadShopScreen = 1;
                    Instantiate(_NMFScreen);
                }
              }
            else if(item.name == "ButtonCollectCoin")
            {
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._CollectNow);
                mRemainingTimeIsZero = false;
				mStopTimer = false;
				// The deadline is rebuilt from the value read back from storage, so it matches
				// what the next launch will read.
				RT_DataHandler.SetLastCollectedTime(DateTime.Now);
				
				mLastCollectedTime = RT_DataHandler.GetLastCollectedTime();
				mTimeAfterDelay = mLastCollectedTime.Add(new TimeSpan(0,4,0,0));
				
				// Slides the timer down by 0.12, the reverse of the 0.12 upward move that Update
				// makes when the countdown ends.
				Animations.Move(_TimerPlaceHolder,_TimerPlaceHolder.transform.position,_TimerPlaceHolder.transform.position-new Vector3(0f,0.12f,0f),0.4f,0.0f,
					_EaseType.easeOutBounce,0,false,false,null);	
				
				_CollectCoinButton.setDisabled(true);
				_CollectNowTexture.SetActive(false);
				_WaitForTexture.SetActive(true);
				
				// Each collection adds a fixed 200 to the saved total fund.
				RT_DataHandler.SetTotalFund(RT_DataHandler.GetTotalFund() + 200);
				
				_TotalFundText.guiText.text = "" + RT_DataHandler.GetTotalFund();
				
				AnimateTotalFundText(_TotalFundText.gameObject);
				
            }
			else if(item.name == "ButtonMoveUp")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				// The range and the saved slot position always move together. The reel moves 1.3
				// units per step, which matches the layout used in Start.
				mAmountRange--;
				RT_DataHandler.SetSlotobjectPos(RT_DataHandler.GetSlotobjectPos() - 1);
				Animations.Move(mMinAmountReel,mMinAmountReel.transform.position,
								mMinAmountReel.transform.position + new Vector3(0f,1.3f,0f),0.8f,0f,
								_EaseType.easeOutQuad,0,false,false,delegate(object fun)
							{
								EnableUpDownButton();
							});
				
				// Both buttons stay disabled until the reel move ends. EnableUpDownButton then
				// enables them again based on the new range, so the range cannot pass 1 or 4 while
				// the reel is still moving.
				_ButtonMoveUp.setDisabled(true);
				_ButtonMoveDown.setDisabled(true);
			}
			else if(item.name == "ButtonMoveDown")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				mAmountRange++;
				RT_DataHandler.SetSlotobjectPos(RT_DataHandler.GetSlotobjectPos() + 1);
				Animations.Move(mMinAmountReel,mMinAmountReel.transform.position,
								mMinAmountReel.transform.position + new Vector3(0f,-1.3f,0f),0.8f,0f,
								_EaseType.easeOutBounce,0,false,false,delegate(object fun)
							{
								EnableUpDownButton();
							});
				
				_ButtonMoveUp.setDisabled(true);
				_ButtonMoveDown.setDisabled(true);
			}	
			else if(item.name == "ButtonShop")
            {
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				DisableAllButtons();
                Instantiate(_ShopScreen);
                RT_DataHandler.LoadShopScreen = 1;
                _PopUpScreenObject.GetComponent<TableselectionPopUpHandler>()._ButtonTableSelection2.setDisabled(true);
                _PopUpScreenObject.GetComponent<TableselectionPopUpHandler>()._ButtonTableSelection3.setDisabled(true);
            }
			else if(item.name == "ButtonSound")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				// Switches between the saved values 1 and 0. Any other saved value leaves the
				// sound unchanged.
				if(RT_DataHandler.GetSoundValue() == 1)
				{
					RT_DataHandler.SetSoundValue(0);
					AudioListener.volume = 0.0f;
					ChangeSoundTexture(_SoundOffTexture);
					
				}
				else if (RT_DataHandler.GetSoundValue() == 0)
				{
					RT_DataHandler.SetSoundValue(1);
					AudioListener.volume = 1.0f;
					ChangeSoundTexture(_SoundOnTexture);
				}
			}	
			else if(item.name == "ButtonAchivment")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement,string.Empty,null);
			}
			else if(item.name == "ButtonLB")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score,string.Empty,null);
			}
			else if(item.name == "ButtonHelp")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
			}	
		}
    }
	
    void Update()
	{
		// The back key quits only when neither the shop screen flag nor the fund screen flag is
		// set.
		if(Input.GetKeyDown(KeyCode.Escape)&& !RT_DataHandler.ShopScreen && !RT_DataHandler.FundScreen)
		{
			 ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);	
		}
		
        double remainingTime 		= (mTimeAfterDelay - DateTime.Now).TotalSeconds;
		// The text uses the Hours component, which is enough for a wait of at most four hours. For
		// example, 3725 seconds shows as 01:02:05.
		TimeSpan timerTimeStore 	= TimeSpan.FromSeconds(remainingTime);
        string remainingTimetoShow 	= string.Format("{0:D2}:{1:D2}:{2:D2}",	timerTimeStore.Hours, timerTimeStore.Minutes,timerTimeStore.Seconds);

		// Runs once when the countdown reaches zero. It fixes the text at zero, stops the updates,
		// and blocks input on the collect button while the timer slides up. CollectedCoin then
		// makes the button available.
		if(remainingTime <= 0 && !mRemainingTimeIsZero)
		{
			_TimerText.guiText.text = "00:00:00";
			mRemainingTimeIsZero = !mRemainingTimeIsZero; 
			mStopTimer = true;

			_CollectCoinButton.setRespondToInput(false);
			
			Animations.Move(_TimerPlaceHolder,_TimerPlaceHolder.transform.position,_TimerPlaceHolder.transform.position + new Vector3(0f,0.12f,0f),0.4f,0.5f,_EaseType.easeOutQuad,0,false,false,delegate(object fun)
			{
				CollectedCoin();
			});
		
		}
		else if(!mStopTimer)
		{
			_TimerText.guiText.text = remainingTimetoShow;
		}
	}
	
	/// <summary>
	/// Reaches the popup through its _tableselectionPopUpHandler field, which the popup only sets
	/// to itself in its own Start.
	/// </summary>
	public void SetButtonDisableStatus(bool status)
	{
		_TableSelectionTabButton.setDisabled(status);
		_PopUpScreenObject.GetComponent<TableselectionPopUpHandler>()._tableselectionPopUpHandler.SetButtonDisableStatus(status);
	}
	
	private void CollectedCoin()
	{
		_CollectCoinButton.setDisabled(false);
		_CollectNowTexture.SetActive(true);
		_WaitForTexture.SetActive(false);
		_CollectCoinButton.setRespondToInput(true);
	}
	
	private void TableSelectionPopUpExitAnimation()
	{
		// The child names are fixed, so the popup prefab must contain these children.
		GameObject TableSelectionBtnTwo		= _PopUpScreenObject.transform.FindChild("ButtonTableSelection2").gameObject;
		GameObject TableSelectionBtnThree	= _PopUpScreenObject.transform.FindChild("ButtonTableSelection3").gameObject;
		GameObject TableSelectionBtnbg		= _PopUpScreenObject.transform.FindChild("ImageBackground").gameObject;
			
		Animations.Fade(TableSelectionBtnTwo,1.0f,0.0f,0.4f,0.0f,_EaseType.linear,0,false,false,null);
		
		Animations.Fade(TableSelectionBtnThree,1.0f,0.0f,0.4f,0.0f,_EaseType.linear,0,false,false,null);
		
		Animations.Fade(TableSelectionBtnbg,1.0f,0.0f,0.4f,0.0f,_EaseType.linear,0,false,false,delegate(object fun){
			// The popup is destroyed in the background fade's callback. The two button fades last
			// the same 0.4 seconds.
			Destroy(_PopUpScreenObject);
		});
	}
	
	private void CreateSlotObjects()
	{
		mSlotCamera 	= Instantiate(_SlotCamera) as GameObject;
		mMinAmountReel 	= Instantiate(_MinAmountReel) as GameObject;      
	}
	
	private void DestroySlotObject()
	{
		Destroy(mSlotCamera);	
		Destroy(mMinAmountReel);
	}
	
	private void SlotObjectExitAnimation()
	{		
		// Fades only the child that matches the current range, for example "Amount3". When that
		// fade ends, both the reel and its camera are destroyed.
		Animations.Fade(mMinAmountReel.transform.FindChild("Amount"+mAmountRange).gameObject,0.5f,0.0f,0.3f,0.0f,_EaseType.linear,0,false,false,delegate(object fun)
			{
				DestroySlotObject();
			});	
	}
	
	private void ExitAnimation()
	{
		SlotObjectExitAnimation();
		// Requires a MainMenuBGHandler on this same GameObject.
		this.gameObject.GetComponent<MainMenuBGHandler>().BGExitAnimation();
		TableSelectionPopUpExitAnimation();
	}
	
	private void EnableUpDownButton()
	{
		// Disables the button that would move past range 1 or range 4, and enables both buttons
		// between those ends.
		if(mAmountRange == 1)
		{
			_ButtonMoveUp.setDisabled(true);
			_ButtonMoveDown.setDisabled(false);
		}
		else if(mAmountRange == 4)
		{
			_ButtonMoveUp.setDisabled(false);
			_ButtonMoveDown.setDisabled(true);
		}
		
		else
		{
			_ButtonMoveUp.setDisabled(false);
			_ButtonMoveDown.setDisabled(false);
		}
	}
	
	private void AnimateTotalFundText(GameObject TotalFund)
	{
		Animations.Scale(TotalFund,TotalFund.transform.localScale,TotalFund.transform.localScale+new Vector3(0.05f,0.04f,0f)
						 ,0.5f,0f,_EaseType.linear,1,false,true,null);
		
		Animations.Colour(TotalFund,TotalFund.guiText.material.color,new Color(0.4f,0.8f,0.6f,1f),0.5f,0f,
						  _EaseType.linear,1,false,true,null);
	}
	
	/// <summary>
	/// Index 0 is used for the normal and hover states, and index 1 for the selected and disabled
	/// states. Each array needs at least two textures.
	/// </summary>
	private void ChangeSoundTexture(Texture2D[] soundTexture)
	{
		_SoundButton.guiTexture.texture = soundTexture[0];	
	    _SoundButton._texNormalState    = soundTexture[0];
        _SoundButton._texSelectedState  = soundTexture[1];
		_SoundButton._texHoverState    	= soundTexture[0];
        _SoundButton._texDisabledState  = soundTexture[1];
	}
}
