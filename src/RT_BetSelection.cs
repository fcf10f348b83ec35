/*
 * Handles pointer input for placing roulette chips. Pressing a chip tagged Chip clones it;
 * pressing one tagged BettedChip lifts it and undoes its bet through RT_BetRemover. The held chip
 * follows the pointer while a table raycast highlights the spot beneath it, and on release the bet
 * is either placed or the chip flies back and is destroyed. Placing runs BetChecker, which
 * registers the spot in its bet-type list in RT_RouletteData, stacks the coin, moves the stake
 * from fund to betting amount and animates the coin down. State kept across frames is the held
 * chip, the hovered spot and two flags. Input is ignored until SetTouchEnable(true) is called, and
 * Start needs RT_ObjectInstantiator's instance to exist.
 */
using UnityEngine;
using System.Collections;

public class RT_BetSelection : MonoBehaviour {

	/// <summary>
	/// CoinLayer is used for the press raycast and TableLayer for the hover raycast while dragging.
	/// </summary>
	public LayerMask CoinLayer;
	public LayerMask TableLayer;
	
	/// <summary>
	/// _MTLScreen is instantiated when a bet would pass the table limit, and _NMFScreen when the
	/// fund is too small.
	/// </summary>
	public GameObject _MTLScreen;
	public GameObject _NMFScreen;
	
	public Camera _TableCamera;
	public static RT_BetSelection _rT_BetSelectionInstance=null;

	/// <summary>
	/// Filled in Start from RT_TableColliders._RenderingObjects; their renderers are the highlights
	/// switched on and off.
	/// </summary>
	[HideInInspector]
	public GameObject[] _BettingObjects;	
     
	/// <summary>
	/// Holds every chip on the table, including clones made for race-track bets. ClearAllBet works
	/// from this list.
	/// </summary>
	public System.Collections.Generic.List<GameObject> _ChipContainer=new System.Collections.Generic.List<GameObject>();
	
	RT_BettingObjectProperties[] mRT_BettingObjectProperties;
	
	/// <summary>
	/// mDetectedCoin is the object hit on press. mSelectedCoin is the chip being dragged: the same
	/// object for a lifted table chip, or a fresh clone for a pressed chip tagged Chip.
	/// </summary>
	GameObject mDetectedCoin;
	GameObject mSelectedCoin;
	GameObject mSelectedBettingObject;
    
    Ray mRay;
	Ray CoinRay;
	RaycastHit mHit;
	/// <summary>
	/// mCoinIsSelected stays true from press to release. mBettIsSelected is true while the pointer
	/// is over an object tagged Collider.
	/// </summary>
	bool mCoinIsSelected=false;
	bool mBettIsSelected=false;
	
	/// <summary>
	/// False at first, and set false while a rejected chip animates back; DestroyCoin sets it
	/// again.
	/// </summary>
	bool mTouchEnable=false;
	
	
	void Start () {
		
		_rT_BetSelectionInstance=this;
		// Depends on RT_ObjectInstantiator having set its instance and table collider before this
		// Start runs.
		_BettingObjects=RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._TableCollider.GetComponent<RT_TableColliders>()._RenderingObjects;
		_TableCamera=RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._TableCamera.GetComponent("Camera") as Camera;
		
	}
	
	
	void Update () {
		if(mTouchEnable)
		{
			if(Input.GetMouseButton(0))
			{
				// A press is handled only on the frame the button goes down and only when no chip
				// is held; dragging continues on later frames while the button stays down.
				if(Input.GetMouseButtonDown(0))	
				{
					
					mRay = _TableCamera.ScreenPointToRay(Input.mousePosition);
		            if(Physics.Raycast (mRay,out mHit,Mathf.Infinity,CoinLayer) && !mCoinIsSelected)
					{
						if(mHit.collider.tag == "BettedChip")
						{
							RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._CoinSelected);
							mDetectedCoin=mHit.collider.gameObject;
							mSelectedCoin=mDetectedCoin;
							// The lifted chip's bet is undone and refunded at once, before the
							// drop is resolved. If it lands on a spot again, it is placed as a new
							// bet.
							RT_BetRemover._rT_BetRemoverInstance.RemoveCoinFromContainer(mSelectedCoin);
							RT_BetRemover._rT_BetRemoverInstance.UpdateCoinProperties(mDetectedCoin);
							if(RT_RouletteData._rT_RouletteData._BettingAmount==0)
							{
								RT_RouletteData._rT_RouletteData.UpdateButtonDisableStatus(true,false,true);	
							}
							
							mCoinIsSelected=true;
						}
						else if(mHit.collider.tag=="Chip")
						{
							RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._CoinSelected);
							mDetectedCoin=mHit.collider.gameObject;
							mSelectedCoin=InstantiateSelectedChip(mDetectedCoin);
							// A clone returns to the pressed chip's position if its drop is
							// rejected.
							mSelectedCoin.GetComponent<RT_CoinProperties>()._IntialPosition=mHit.collider.transform.position;
							mCoinIsSelected=true;
						}
					}	
				}
				if(mCoinIsSelected)
				{
					MoveObjectWithMouse(mSelectedCoin);	
				}
				
				
			}
			
		
			if(Input.GetMouseButtonUp(0) && mCoinIsSelected)
			{	
				mCoinIsSelected=false;
				RendererOff(_BettingObjects);
				if(mBettIsSelected)
				{
					// multivalue is the number of coin amounts charged. For example, a coin of 5
					// on a race-track spot with 5 related objects needs 25, which must be no more
					// than the fund and must keep the betting amount plus 25 at or below
					// _MaxTableBet.
					int multivalue=BettingAmount(mSelectedBettingObject);
					if(RT_RouletteData._rT_RouletteData._TotalFund>=mSelectedCoin.GetComponent<RT_CoinProperties>()._CoinAmount*multivalue
						&& RT_RouletteData._rT_RouletteData._BettingAmount+mSelectedCoin.GetComponent<RT_CoinProperties>()._CoinAmount*multivalue <=RT_RouletteData._MaxTableBet)
					{
						RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._CoinPlaced);
						// A race-track spot is not placed itself; RaceTrackBetChecker places a
						// clone on each related spot instead.
						if(mSelectedBettingObject.GetComponent<RT_BettingObjectProperties>()._BetType!="RaceTrack")
						{
					    AddCoinInContainer(mSelectedCoin);
						BetChecker(mSelectedBettingObject,mSelectedCoin);	
						RT_RouletteData._rT_RouletteData.UpdateButtonDisableStatus(false,false,false);
						}else{
							RaceTrackBetChecker(mSelectedBettingObject,mSelectedCoin);	
							RT_RouletteData._rT_RouletteData.UpdateButtonDisableStatus(false,false,false);
						}
					}else{
						// Input stays off while the rejected chip flies back. The table-limit case
						// is checked first, so when both limits fail, only the limit popup is
						// shown.
						GameObject iscoin=mSelectedCoin;
						SetTouchEnable(false);
						if(RT_RouletteData._rT_RouletteData._BettingAmount+mSelectedCoin.GetComponent<RT_CoinProperties>()._CoinAmount*multivalue>RT_RouletteData._MaxTableBet)
						{
							RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._NotEnoughAmount);
							
							GameObject MTLScreen=GameObject.Find("MAXLIMIT");
							// The popup is created only when no object named MAXLIMIT is found, so
							// repeated rejections do not stack popups.
							if(MTLScreen==null){
							Instantiate(_MTLScreen);
							}
							Animations.Move(iscoin,iscoin.transform.position,
							iscoin.GetComponent<RT_CoinProperties>()._IntialPosition,0.4f,0f,
							_EaseType.easeOutQuad,0,false,false,delegate(object Fun){
							DestroyCoin(iscoin,true);
							});
						}else if(RT_RouletteData._rT_RouletteData._TotalFund<mSelectedCoin.GetComponent<RT_CoinProperties>()._CoinAmount*multivalue)
						{
							RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._NotEnoughAmount);
							Instantiate(_NMFScreen);
							// For a shortfall in funds, the buttons are disabled and DestroyCoin
							// is passed false, so input stays off after the chip is gone.
							SetAllButtonEnable(false);
							
							Animations.Move(iscoin,iscoin.transform.position,
							iscoin.GetComponent<RT_CoinProperties>()._IntialPosition,0.4f,0f,
							_EaseType.easeOutQuad,0,false,false,delegate(object Fun){
							DestroyCoin(iscoin,false);
							});
						}
					}
				    // Clearing the hovered spot makes the next drag start with no spot selected.
				    mSelectedBettingObject=null;
				    mBettIsSelected=false;
				}
				else{
					// Released off any spot: the chip goes back and is destroyed. A lifted table
					// chip has already been refunded by then.
					RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._CoinMissed);
					GameObject iscoin=mSelectedCoin;
					SetTouchEnable(false);
					Animations.Move(iscoin,iscoin.transform.position,
							iscoin.GetComponent<RT_CoinProperties>()._IntialPosition,0.4f,0f,
							_EaseType.easeOutQuad,0,false,false,delegate(object Fun){
							DestroyCoin(iscoin,true);
							});
				}
			}	
		}
	}
	/// <summary>
	/// Every highlight is switched off first, so only the hovered spot's _RelatedObjects remain
	/// lit.
	/// </summary>
	void HighLightBettableNumbers(GameObject isBettingObject)
	{
		GameObject[] RenderingObject=isBettingObject.GetComponent<RT_BettingObjectProperties>()._RelatedObjects;
 	    foreach(GameObject rendering in _BettingObjects)
		{
			rendering.renderer.enabled=false;
		}
		foreach(GameObject rendering in RenderingObject)
		{
		   rendering.renderer.enabled=true;
		}
	}
	void MoveObjectWithMouse(GameObject isSelectedCoin)
	{
		// Places the chip under the pointer at 1.5 units in front of the table camera.
		isSelectedCoin.transform.position=_TableCamera.ScreenToWorldPoint(new Vector3(
										  Input.mousePosition.x,
										  Input.mousePosition.y,1.5f));
		CoinRay = _TableCamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast (CoinRay,out mHit,Mathf.Infinity,TableLayer))
	    {
			if(mHit.collider.tag=="Collider")
			{
				// State changes only when the hit object differs from the last one, so
				// highlighting is not redone every frame. When the ray hits nothing, the last spot
				// stays selected.
				if(mSelectedBettingObject!=mHit.collider.gameObject)
		        {
					mBettIsSelected=true;
					mSelectedBettingObject=mHit.collider.gameObject;
					HighLightBettableNumbers(mSelectedBettingObject);
		        }
			}
			else{
				// A non-Collider hit is still stored, so staying over it on later frames changes
				// nothing.
				if(mSelectedBettingObject!=mHit.collider.gameObject)
				{
				  mBettIsSelected=false;
				  mSelectedBettingObject=mHit.collider.gameObject;
                  RendererOff(_BettingObjects);
				}
			}
		  
		}
	}
	
	public void BetChecker(GameObject BettingObject, GameObject SelectedCoin)
	{
		// A clone starts with its collider off; enabling it and retagging the chip as BettedChip
		// lets a later press lift it.
		SelectedCoin.collider.enabled=true;
		SelectedCoin.tag="BettedChip";
		
		RT_BettingObjectProperties bettingobjectproperty= BettingObject.GetComponent<RT_BettingObjectProperties>();
		switch(bettingobjectproperty._BetType)
		{	
		    case "Straight":
				StoreBet(BettingObject,RT_RouletteData._rT_RouletteData._StraightBetContainer);
				break;
			case "Split":
				StoreBet(BettingObject,RT_RouletteData._rT_RouletteData._SpliteBetContainer);
				break;
			case "Street":
				StoreBet(BettingObject,RT_RouletteData._rT_RouletteData._StreetBetContainer);
				break;	
			case "Basket":
				StoreBet(BettingObject,RT_RouletteData._rT_RouletteData._BasketBetContainer);
				break;
			case "Corner":
				StoreBet(BettingObject,RT_RouletteData._rT_RouletteData._CornerBetContainer);
				break;
			 case "FirstFive":
				StoreBet(BettingObject,RT_RouletteData._rT_RouletteData._FirstFiveBetContainer);
				break;
			 case "SixLine":
				StoreBet(BettingObject,RT_RouletteData._rT_RouletteData._SixLineBetContainer);
				break;
			 case "Column":
				StoreBet(BettingObject,RT_RouletteData._rT_RouletteData._ColumnBetContainer);
				break;
			 case "Dozen":
				StoreBet(BettingObject,RT_RouletteData._rT_RouletteData._DozenBetContainer);
				break;
			 case "EvenOdd":
				StoreBet(BettingObject,RT_RouletteData._rT_RouletteData._EvenOddBetContainer);
				break;	
			 case "RedBlack":
				StoreBet(BettingObject,RT_RouletteData._rT_RouletteData._RedBlackBetContainer);
				break;
			 case "HighLow":
				StoreBet(BettingObject,RT_RouletteData._rT_RouletteData._HighLowContainer);
				break;
		}
		
		// The offsets are advanced before the animation reads them, so the coin lands one step up
		// the stack. The first chip on a spot lands at height 0.127 + 0.005 = 0.132.
		UpdateBettingObjectProperties(SelectedCoin,BettingObject);
		UpdateCoinProperties(SelectedCoin,BettingObject);
		UpdateFund(SelectedCoin);
		
		RT_RouletteData._rT_RouletteData.UpdateFundtext(RT_RouletteData._rT_RouletteData._TotalFund,
			                                            RT_RouletteData._rT_RouletteData._TotalWinningAmount,
			                                            RT_RouletteData._rT_RouletteData._BettingAmount);
		
		
		// The fall starts from the spot's screen position projected 1.5 units in front of the
		// camera, the same depth used while dragging.
		Vector3 ScreenPosition=_TableCamera.WorldToScreenPoint(BettingObject.transform.position);
		
		Vector3 TableScreenPosition=_TableCamera.ScreenToWorldPoint(new Vector3(ScreenPosition.x,
																				ScreenPosition.y,
																				1.5f));
		
		Animations.Move(SelectedCoin,TableScreenPosition,
						new Vector3(BettingObject.transform.position.x + bettingobjectproperty._XPosition,
									0.127f + bettingobjectproperty._YPosition,
									BettingObject.transform.position.z+bettingobjectproperty._ZPosition),0.5f,0f,_EaseType.easeOutBounce,0,false,false,delegate(object fu){
			
			// When the coin lands, the spot's current amount is passed to RT_ReplaceWithMinimum.
			RT_ReplaceWithMinimum._rT_ReplaceWithMinimum.CheckforCoinReplacementWithMinimum(BettingObject.GetComponent<RT_BettingObjectProperties>()._BettedAmountOnThis,5,BettingObject);
			
		});
		
		
	}
	/// <summary>
	/// Each clone is placed as an ordinary bet, so the fund drops once per related spot, matching
	/// the multivalue check made on release. The dragged original is destroyed without being added
	/// to _ChipContainer.
	/// </summary>
	public void RaceTrackBetChecker(GameObject BettingObject, GameObject SelectedCoin)
	{
		
		RT_BettingObjectProperties bettingobjectproperty= BettingObject.GetComponent<RT_BettingObjectProperties>();
		GameObject[] RelatedObjects=bettingobjectproperty._RaceTrackBetRelatedObjects;
		
		foreach(GameObject g in RelatedObjects)
		{
			GameObject newchip=Instantiate(SelectedCoin) as GameObject;
			AddCoinInContainer(newchip);
			BetChecker(g,newchip);
		}
		
		Destroy(SelectedCoin);
		
	}
	
	void StoreBet(GameObject BettingObject, System.Collections.ArrayList BetArray)
	{
		RT_BettingObjectProperties bettingobjectproperty= BettingObject.GetComponent<RT_BettingObjectProperties>();
		if(bettingobjectproperty)
		{
			// The flag keeps a spot from being added to its list twice when several chips go on
			// it.
			if(!bettingobjectproperty._BettingIsDoneOnThis)
			{
			 BetArray.Add(BettingObject);
			 bettingobjectproperty._BettingIsDoneOnThis=true;
			}
		}else{
			Debug.Log("StoreBet()... Betting Objectr Properties Script Not Found.....");
		}
	}
	public void UpdateBettingObjectProperties(GameObject BettedCoin,GameObject BettedObject)
	{
		RT_BettingObjectProperties bettedobjectproperty=BettedObject.GetComponent<RT_BettingObjectProperties>();
		if(bettedobjectproperty)
		{
			bettedobjectproperty._XPosition-=0.001f;	/**\this value is used Because**/
			bettedobjectproperty._YPosition+=0.005f;	/**\ of proper placing of coin*/
			// The coin must carry RT_CoinProperties. RT_BetRemover.UpdateBettingObjectProperties
			// undoes these four changes.
			bettedobjectproperty._BettedAmountOnThis+=BettedCoin.GetComponent<RT_CoinProperties>()._CoinAmount;
			bettedobjectproperty._BettedCoinOnThis.Add(BettedCoin);
		}else{
			Debug.Log("UpdateBettingObjectProperties()...Betted Object Property not Found.....");
		}
	}
	void UpdateCoinProperties(GameObject BettedCoin,GameObject BettedObject)
	{
		RT_CoinProperties coinproperties=BettedCoin.GetComponent<RT_CoinProperties>();
		if(coinproperties)
		{
			coinproperties._BettedObject=BettedObject;
		}else
		{
			Debug.Log("UpdateCoinProperties().....Coin Property Script Not Found......");
		}
	}
	
	
    /// <summary>
    /// The coin must carry RT_CoinProperties. Moves the coin amount from the fund to the betting
    /// amount; RT_BetRemover.UpdateFund reverses it.
    /// </summary>
    void UpdateFund(GameObject BettedCoin)
	{
		RT_CoinProperties bettedcoin=BettedCoin.GetComponent<RT_CoinProperties>();
		RT_RouletteData._rT_RouletteData._TotalFund-=bettedcoin._CoinAmount;	
		RT_RouletteData._rT_RouletteData._BettingAmount+=bettedcoin._CoinAmount;	
	}
	GameObject InstantiateSelectedChip(GameObject Chip)
	{
		GameObject newchip=Instantiate(Chip) as GameObject;
		// The collider is off so the held clone does not block the press raycast; BetChecker turns
		// it back on when the chip is placed.
		newchip.collider.enabled=false;
		return newchip;
	}
	void AddCoinInContainer(GameObject Coin)
	{
		_ChipContainer.Add(Coin);
	}
	/// <summary>
	/// Takes object because it is called from animation callbacks. It removes the chip from the
	/// list, sets input and then destroys the chip.
	/// </summary>
	public void DestroyCoin(object Chip,bool touchenable)
	{
		_ChipContainer.Remove(Chip as GameObject);
		SetTouchEnable(touchenable);
		Destroy(Chip as GameObject);
	}
	void RendererOff(GameObject[] RendererElement)
	{
		foreach(GameObject rend in RendererElement)
		{
			rend.renderer.enabled=false;
		}
	}
	public void SetTouchEnable(bool status)
	{
		mTouchEnable=status;	
	}
	public void ClearAllBet()
	{
		// The spots must be restored before the coins are destroyed, since the restore reads each
		// coin's _BettedObject. No refund is made here.
		RT_BetRemover._rT_BetRemoverInstance.RestoreBettedColliderData(_rT_BetSelectionInstance._ChipContainer);
		RT_BetRemover._rT_BetRemoverInstance.DestroyAllHiddenCoin(_rT_BetSelectionInstance._ChipContainer);
		RT_BetRemover._rT_BetRemoverInstance.ClearBetContainer();
	}
	int BettingAmount(GameObject bettedobject)
	{
		int value=0;
		RT_BettingObjectProperties bettingobjectproperty=bettedobject.GetComponent<RT_BettingObjectProperties>();
		if(bettingobjectproperty._BetType=="RaceTrack")
		{
			// A race-track spot counts one coin per related object; every other spot counts one.
			value=bettingobjectproperty._RaceTrackBetRelatedObjects.Length;	
		}
		else
		{
			value=1;	
		}
		return value;
	}
	
	public void SetAllButtonEnable(bool status)
	{
		// Looks up the screen by the name GamePlayScreen and only logs if it is absent.
		GameObject MainScreen=GameObject.Find("GamePlayScreen");
		if(MainScreen)
		{
			
			if(!status)
			{MainScreen.GetComponent<GamePlayScreenHandler>().DisableAllButtons();}
			else{
			MainScreen.GetComponent<GamePlayScreenHandler>().EnableAllButtons();
			}
		}else{
			
			Debug.Log("Screen Not Found.....");
		}
	}
}
