/*
 * Undoes roulette bets. When a placed chip is picked up, it unlinks the chip from its betting
 * spot, refunds the chip's amount into the fund held by RT_RouletteData, and removes the spot from
 * its bet-type list once nothing is left on it. Each step reverses the matching step in
 * RT_BetSelection: the stacking offset, the amount on the spot, the spot's coin list and the fund
 * totals. The bulk methods reset spots, destroy chips and empty the twelve bet-type lists when the
 * table is cleared. Other components reach it through the static instance, which is set only once
 * Start has run.
 */
using UnityEngine;
using System.Collections;

public class RT_BetRemover : MonoBehaviour
{
	/// <summary>
	/// Stays null until this component's Start runs, so callers must not use it earlier.
	/// </summary>
	public static RT_BetRemover _rT_BetRemoverInstance=null;
	
	void Start()
	{
		
		_rT_BetRemoverInstance=this;
	}
	/// <summary>
	/// Called from RT_BetSelection.Update when a chip already on the table is pressed. The spot is
	/// read from the coin before the link is cleared, so BetChecker still knows which spot to undo.
	/// The winning flag is reset along with the link.
	/// </summary>
	public void UpdateCoinProperties(GameObject SelectedCoin)
	{
		RT_CoinProperties coinproperties=SelectedCoin.GetComponent<RT_CoinProperties>();
		GameObject BettedObject=null;
		if(coinproperties)
		{	
		    BettedObject=coinproperties._BettedObject;
			coinproperties._BettedObject=null;
			coinproperties._IsWinningCoin=false;	
		}
		else
		{
			Debug.Log("Coin Property Script Not Found....");	
		}
		BetChecker(BettedObject,SelectedCoin);
	}
	/// <summary>
	/// Reverses RT_BetSelection.UpdateBettingObjectProperties by the same 0.001 and 0.005 steps, so
	/// the next chip placed here lands where this one sat. For example, after two chips the Y
	/// offset is 0.010, and removing one brings it back to 0.005. The coin must carry
	/// RT_CoinProperties, because its amount is read without a check.
	/// </summary>
	public void UpdateBettingObjectProperties(GameObject BettedObject,GameObject SelectedCoin)
	{
		RT_BettingObjectProperties bettingobjectproperty=BettedObject.GetComponent<RT_BettingObjectProperties>();
		if(bettingobjectproperty)
		{
		   bettingobjectproperty._XPosition+=0.001f;
		   bettingobjectproperty._YPosition-=0.005f;
		   bettingobjectproperty._BettedAmountOnThis-=SelectedCoin.GetComponent<RT_CoinProperties>()._CoinAmount;
		   bettingobjectproperty._BettedCoinOnThis.Remove(SelectedCoin);
		}else{
			Debug.Log("Betted Object Properties Script Not Found...");
		}
	}
	/// <summary>
	/// The inverse of RT_BetSelection.UpdateFund. For example, with fund 90, betting amount 10 and
	/// coin 10, the result is fund 100 and betting amount 0.
	/// </summary>
	void UpdateFund(GameObject BettedCoin)
	{
		RT_CoinProperties coinproperty=BettedCoin.GetComponent<RT_CoinProperties>();
		if(coinproperty)
		{
			RT_RouletteData._rT_RouletteData._TotalFund+=coinproperty._CoinAmount;	
			RT_RouletteData._rT_RouletteData._BettingAmount-=coinproperty._CoinAmount;
		}else{
			Debug.Log("UpdateFund() Remove Bet  CoinProperties Script not found...");
		}
		
	}
	/// <summary>
	/// The spot leaves its bet-type list only when its amount is exactly zero, so a spot that still
	/// holds other chips stays registered. Clearing _BettingIsDoneOnThis lets StoreBet add the spot
	/// again when a chip is next placed on it.
	/// </summary>
	void RemoveBet(GameObject BettedObject,System.Collections.ArrayList BetArray)
	{
		RT_BettingObjectProperties bettedobjectproperty=BettedObject.GetComponent<RT_BettingObjectProperties>();
		if(bettedobjectproperty)
		{
			if(bettedobjectproperty._BettedAmountOnThis==0)
			{
				BetArray.Remove(BettedObject);
				bettedobjectproperty._BettingIsDoneOnThis=false;	
			}
		}else{
			Debug.Log("Betted Object Properties Script Not Found...");
		}
		
	}
	/// <summary>
	/// The amount on the spot is reduced before RemoveBet runs, so its zero check sees the value
	/// after removal. The fund text is refreshed after the refund. Any _BetType not listed, such as
	/// "RaceTrack", leaves every list untouched.
	/// </summary>
	public void BetChecker(GameObject BettedObject,GameObject SelectedCoin)
	{
		UpdateBettingObjectProperties(BettedObject,SelectedCoin);
		UpdateFund(SelectedCoin);
		RT_RouletteData._rT_RouletteData.UpdateFundtext(RT_RouletteData._rT_RouletteData._TotalFund,
			                                            RT_RouletteData._rT_RouletteData._TotalWinningAmount,
			                                            RT_RouletteData._rT_RouletteData._BettingAmount);
       RT_BettingObjectProperties bettingproperties=BettedObject.GetComponent<RT_BettingObjectProperties>();
       if(bettingproperties)
       {
       	   	switch(bettingproperties._BetType)
			{	
				case "Straight":
					RemoveBet(BettedObject,RT_RouletteData._rT_RouletteData._StraightBetContainer);
					break;
				case "Split":
					RemoveBet(BettedObject,RT_RouletteData._rT_RouletteData._SpliteBetContainer);
					break;
				case "Street":
					RemoveBet(BettedObject,RT_RouletteData._rT_RouletteData._StreetBetContainer);
					break;	
				case "Basket":
					RemoveBet(BettedObject,RT_RouletteData._rT_RouletteData._BasketBetContainer);
					break;
				case "Corner":
					RemoveBet(BettedObject,RT_RouletteData._rT_RouletteData._CornerBetContainer);
					break;
				 case "FirstFive":
					RemoveBet(BettedObject,RT_RouletteData._rT_RouletteData._FirstFiveBetContainer);
					break;
				 case "SixLine":
					RemoveBet(BettedObject,RT_RouletteData._rT_RouletteData._SixLineBetContainer);
					break;
				 case "Column":
					RemoveBet(BettedObject,RT_RouletteData._rT_RouletteData._ColumnBetContainer);
					break;
				 case "Dozen":
					 RemoveBet(BettedObject,RT_RouletteData._rT_RouletteData._DozenBetContainer);
					break;
				 case "EvenOdd":
					RemoveBet(BettedObject,RT_RouletteData._rT_RouletteData._EvenOddBetContainer);
					break;	
				 case "RedBlack":
					RemoveBet(BettedObject,RT_RouletteData._rT_RouletteData._RedBlackBetContainer);
					break;
				 case "HighLow":
					RemoveBet(BettedObject,RT_RouletteData._rT_RouletteData._HighLowContainer);
					break;
			}

       }
       
		
	}
	/// <summary>
	/// Each coin's amount is refunded at once, while the coin slides back to _IntialPosition over
	/// 0.4 seconds. In the callback, RT_BetSelection.DestroyCoin destroys the captured copy Coin,
	/// drops it from _ChipContainer and re-enables touch.
	/// </summary>
	public void DestroyAllBettedCoin(System.Collections.Generic.List<GameObject> BettedCoins)
	{
		foreach(GameObject coin in BettedCoins)
		{
			UpdateFund(coin);
			GameObject Coin=coin;
		    Animations.Move(coin,coin.transform.position,
							coin.GetComponent<RT_CoinProperties>()._IntialPosition,0.4f,0f,
							_EaseType.easeOutCirc,0,false,false,delegate(object fun){
			RT_BetSelection._rT_BetSelectionInstance.DestroyCoin(Coin,true);
		});
		
		}
	}
	/// <summary>
	/// Destroys each coin at once, with no refund and no animation, then empties the list so it
	/// holds no destroyed objects.
	/// </summary>
	public void DestroyAllHiddenCoin(System.Collections.Generic.List<GameObject> BettedCoinsContainer)
	{
		foreach(GameObject coin in BettedCoinsContainer)
		{
			Destroy(coin);
		}
		BettedCoinsContainer.Clear();
	}
	/// <summary>
	/// Returns every given spot to an empty state: zero offsets, zero amount, flag cleared and no
	/// coins.
	/// </summary>
	public void RestoreColliderData(GameObject[] ColliderObjects)
	{
		foreach(GameObject collider in ColliderObjects)
		{
			RT_BettingObjectProperties bettingobjectproperty=collider.GetComponent<RT_BettingObjectProperties>();
		    if(bettingobjectproperty)
			{
		       bettingobjectproperty._XPosition=0;
		       bettingobjectproperty._YPosition=0;
		       bettingobjectproperty._ZPosition=0;
		       bettingobjectproperty._BettingIsDoneOnThis=false;
		       bettingobjectproperty._BettedAmountOnThis=0;
		       bettingobjectproperty._BettedCoinOnThis.Clear();
			}else{
				Debug.Log("RestoreColliderData()......RT_BettingObjectProperties Script Not Found....");
			}
		}
	}
	/// <summary>
	/// Reaches spots through each coin's _BettedObject and resets only spots still flagged. A spot
	/// holding several coins is reset on its first coin and skipped for the rest, since its flag is
	/// then false. Every coin must have RT_CoinProperties and a non-null _BettedObject.
	/// </summary>
	public void RestoreBettedColliderData(System.Collections.Generic.List<GameObject> BettedCoinsContainer)
	{
		foreach(GameObject coin in BettedCoinsContainer)
		{
			GameObject collider=coin.GetComponent<RT_CoinProperties>()._BettedObject;
			RT_BettingObjectProperties bettingobjectproperty=collider.GetComponent<RT_BettingObjectProperties>();
		    if(bettingobjectproperty && bettingobjectproperty._BettingIsDoneOnThis)
			{
		       bettingobjectproperty._XPosition=0;
		       bettingobjectproperty._YPosition=0;
		       bettingobjectproperty._ZPosition=0;
		       bettingobjectproperty._BettingIsDoneOnThis=false;
		       bettingobjectproperty._BettedAmountOnThis=0;
		       bettingobjectproperty._BettedCoinOnThis.Clear();
			}else{
				Debug.Log("RestoreColliderData()......RT_BettingObjectProperties Script Not Found....");
			}
		}
	}
	/// <summary>
	/// Spot flags are not touched here, so this is paired with a restore method that clears them.
	/// </summary>
	public void ClearBetContainer()
	{
		 RT_RouletteData._rT_RouletteData._StraightBetContainer.Clear();
		 RT_RouletteData._rT_RouletteData._SpliteBetContainer.Clear();
		 RT_RouletteData._rT_RouletteData._StreetBetContainer.Clear();
		 RT_RouletteData._rT_RouletteData._BasketBetContainer.Clear();
		 RT_RouletteData._rT_RouletteData._CornerBetContainer.Clear();
		 RT_RouletteData._rT_RouletteData._FirstFiveBetContainer.Clear();
		 RT_RouletteData._rT_RouletteData._SixLineBetContainer.Clear();
		 RT_RouletteData._rT_RouletteData._ColumnBetContainer.Clear();
		 RT_RouletteData._rT_RouletteData._DozenBetContainer.Clear();
		 RT_RouletteData._rT_RouletteData._EvenOddBetContainer.Clear();
		 RT_RouletteData._rT_RouletteData._RedBlackBetContainer.Clear();
		 RT_RouletteData._rT_RouletteData._HighLowContainer.Clear();
	}
	/// <summary>
	/// Called before UpdateCoinProperties when a chip is lifted, so ClearAllBet no longer reaches
	/// that chip.
	/// </summary>
	public void RemoveCoinFromContainer(GameObject Coin)
	{
		RT_BetSelection._rT_BetSelectionInstance._ChipContainer.Remove(Coin);
	}
}
