/*
 * Runs the gameplay screen's buttons and its fade transitions. On Start it spawns the game manager
 * prefab, renames its own object to "GamePlayScreen" so other scripts can reach it with
 * GameObject.Find, and shows the stored fund. Button selections are handled only while the
 * manager's state is Settled: spin flags the wheel as turning and fades the screen, clear removes
 * all bets, home and Escape fade in a background and reload the first scene, and shop opens the
 * shop prefab. FadeInScreenItem is started by name from the wheel manager after a spin, and it
 * ends by triggering the fund label animation.
 */
using UnityEngine;
using System.Collections;

public class GamePlayScreenHandler : GUIItemsManager
{
	public GameObject _GameManager;
	public GameObject _ShopPagePrefab;
	public GameObject _TransBGObject;
	private GameObject mTransBg;
	
	public GUIItemText _TotalFundText;
	public GUIItemText _WinAmountText;
	public GUIItemText _BetAmountText;
	
	public GUIItemButton _SpinButton;
	public GUIItemButton _MenuButton;
	public GUIItemButton _ClearButton;
	
	public GUIText[] _HistoryText;
	public GameObject[] _GamePlayScreeItem;
	
	void Awake()
	{
		
	}
	
	void Start()
	{
		Instantiate(_GameManager);
		// RT_RouletteData and RT_RouletteWheelManager find this object by the name
		// "GamePlayScreen", so changing it stops fund labels, button states and the post-spin
		// fade-in from updating.
		name="GamePlayScreen";
		Init ();
		// Arguments are spin, menu, clear, with true meaning disabled; no bet exists yet, so only
		// the menu button starts enabled.
		MakeButtonsDisable(true,false,true);
		
		_TotalFundText.guiText.text=""+RT_DataHandler.GetTotalFund();
	}
	
	/// <summary>
	/// Raises the selected event.
	/// </summary>
	/// <param name='item'>
	/// Item.
	/// </param>
	public override void OnSelectedEvent( GUIItem item )
	{
		// Selections that arrive in any other state are ignored.
		if(meState==eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name=="ButtonSpin")
			{
				// RouletteRotation stays true until RT_RouletteData.SetGameStatus clears it after
				// the post-spin animation; while it is set, Escape in Update does nothing.
				RT_DataHandler.RouletteRotation=true;
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._Spin);
				RT_HistoryHandler._rT_HistoryHandler.DisableAnimationObject();
				// The count is raised before the result is known, so the wheel manager passes
				// NoOfSpinCount-1 to the history: the first spin is recorded as 0.
				RT_RouletteData._rT_RouletteData.NoOfSpinCount++;
				RT_BetSelection._rT_BetSelectionInstance.SetTouchEnable(false);
				RT_RouletteData._rT_RouletteData.UpdateButtonDisableStatus(true,true,true);
				// The coroutine is started by its name, so the string must match the method name
				// exactly.
				StartCoroutine("FadeOutScreenItem");
				RT_ObjectInstantiator._rT_ObjectInstantiatorInstance.MoveDownCoins();
				
			}
			else if(item.name=="ButtonClear")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._Clear);
				RT_BetSelection._rT_BetSelectionInstance.SetTouchEnable(false);
				// Collider data is restored from the chips before they are destroyed, since both
				// calls read the same chip container.
				RT_BetRemover._rT_BetRemoverInstance.RestoreBettedColliderData(RT_BetSelection._rT_BetSelectionInstance._ChipContainer);
				RT_BetRemover._rT_BetRemoverInstance.DestroyAllBettedCoin(RT_BetSelection._rT_BetSelectionInstance._ChipContainer);
				RT_BetRemover._rT_BetRemoverInstance.ClearBetContainer();
				RT_RouletteData._rT_RouletteData.UpdateFundtext(RT_RouletteData._rT_RouletteData._TotalFund,
				                                                RT_RouletteData._rT_RouletteData._TotalWinningAmount,
				                                                RT_RouletteData._rT_RouletteData._BettingAmount);
				RT_RouletteData._rT_RouletteData.UpdateButtonDisableStatus(true,false,true);
				
			}
			else if(item.name=="ButtonHome")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._CoinCamera.camera.depth=0;
				
				// This is the same exit path that Escape takes in Update.
				mTransBg=Instantiate(_TransBGObject)as GameObject;
				
				foreach(GameObject Obj in _GamePlayScreeItem)
				{
					Animations.Fade(Obj,1f,0f,0.5f,0f,_EaseType.easeOutQuad,0,false,false,null);
				}
				
					// ReloadScene runs only from the completion callback, so the 0.5 second
					// background fade finishes before the scene is replaced.
					Animations.Fade(mTransBg,0f,1f,0.5f,0f,_EaseType.linear,0,false,false,delegate(System.Object fun) {
					
					ReloadScene();
				});
				
				
			}
			else if(item.name=="ButtonShop")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				RT_DataHandler.LoadShopScreen=2;
				Instantiate(_ShopPagePrefab);
				DisableAllButtons();
				RT_BetSelection._rT_BetSelectionInstance.SetTouchEnable(false);
			}
			
		}
	}
	
	
	public void MakeButtonsDisable(bool SButton,bool MButton,bool CButton)
	{
		_SpinButton.setDisabled(SButton);
		_MenuButton.setDisabled(MButton);
		_ClearButton.setDisabled(CButton);
	}
	
	private IEnumerator FadeOutScreenItem()
	{
		yield return null;
		foreach(GameObject Obj in _GamePlayScreeItem)
		{
			// Screen items fade from half to zero alpha over 2 seconds, after a 0.5 second delay.
			Animations.Fade(Obj,0.5f,0f,2f,0.5f,_EaseType.easeOutQuad,0,false,false,null);
		}
		yield return null;
	}
	
	IEnumerator FadeInScreenItem(bool status)
	{
		yield return null;
		// x marks the first item, so only its fade carries a callback and TotalFundAnimation runs
		// once per fade-in, not once per item.
		int x=0;

		foreach(GameObject Obj in _GamePlayScreeItem)
		{
			if(x==0)
			{
				x++;
				Animations.Fade(Obj,0f,0.5f,2f,0.3f,_EaseType.easeOutQuad,0,false,false,delegate(System.Object fun) 
				                {
					RT_RouletteData._rT_RouletteData.TotalFundAnimation(status);
				});
			}
			else if(Obj.guiText)
			{
				Animations.Fade(Obj,0f,1f,2f,0.3f,_EaseType.easeOutQuad,0,false,false,null);	
			}
			else
			{
				Animations.Fade(Obj,0f,0.5f,2f,0.3f,_EaseType.easeOutQuad,0,false,false,null);
			}
			
		}
		yield return null;
	}
	
	private void ReloadScene()
	{
		// Level 0 is the first scene in the build settings, so the whole game restarts.
		Application.LoadLevel(0);
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			
			// Escape acts only when no shop or fund screen is open, no spin is running and the
			// last post-spin animation has finished.
			if(!RT_DataHandler.ShopScreen && !RT_DataHandler.FundScreen && !RT_DataHandler.RouletteRotation && RT_DataHandler.AnimationIsDone)
			{
				// The flag is cleared at once, so pressing Escape again during the fade cannot
				// start a second reload.
				RT_DataHandler.AnimationIsDone=false;
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._CoinCamera.camera.depth=0;
				
				
				mTransBg=Instantiate(_TransBGObject)as GameObject;
				
				foreach(GameObject Obj in _GamePlayScreeItem)
				{
					Animations.Fade(Obj,1f,0f,0.5f,0f,_EaseType.easeOutQuad,0,false,false,null);
				}
				
				Animations.Fade(mTransBg,0f,1f,0.5f,0f,_EaseType.linear,0,false,false,delegate(System.Object fun) {
					
					ReloadScene();
				});
			}
			
		}
	}
}
