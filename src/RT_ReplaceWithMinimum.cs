/*
 * Replaces the chips stacked on a bet with the fewest chips that add up to the same amount, using
 * the five chip amounts set up by RT_ObjectInstantiator. CheckforCoinReplacementWithMinimum runs a
 * greedy count from the largest amount down and calls ReplaceChips only when this gives fewer
 * chips with nothing left over. ReplaceChips clears the old stack and then creates the new chips,
 * registering each with RT_BetSelection.
 */
using UnityEngine;

public class RT_ReplaceWithMinimum : MonoBehaviour 
{

	public static RT_ReplaceWithMinimum _rT_ReplaceWithMinimum=null;

	Vector3[] CoinInitialPos;
	GameObject[] Coins;
	int[] miDifferenttypeCoinAmount;

	/// <summary>
	/// This reads _Chips, so RT_ObjectInstantiator's Start must already have run.
	/// </summary>
	void Start () 
	{
		_rT_ReplaceWithMinimum=this;

		CoinInitialPos=new Vector3[RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._Chips.Length];
		miDifferenttypeCoinAmount=new int[RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._Chips.Length];
		Coins=RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._Chips;
		for(int i=0;i<Coins.Length;i++)
		{
		    CoinInitialPos[i]=Coins[i].transform.position;
			miDifferenttypeCoinAmount[i]=Coins[i].GetComponent<RT_CoinProperties>()._CoinAmount;
		}
	}
	
	public void CheckforCoinReplacementWithMinimum(int TotalAmount,int TotalNoOfCoins,GameObject BettedObject)
	{
		int TempTotalAmount=TotalAmount;
		int TempChips=0;
		int TempTotalChips=0;
		RT_BettingObjectProperties br= BettedObject.GetComponent<RT_BettingObjectProperties>();
		
		for(int i=0;i<miDifferenttypeCoinAmount.Length;i++)
		{

			// Index 4-i walks from the largest amount down: with 1, 5, 10, 50 and 100, an amount
			// of 160 gives one 100, one 50 and one 10, so 3 chips with remainder 0.
			TempChips=TempTotalAmount/miDifferenttypeCoinAmount[4-i];
			TempTotalAmount=TempTotalAmount%miDifferenttypeCoinAmount[4-i];
			TempTotalChips=TempTotalChips+TempChips;

		}
		// With 160 spread over 7 chips, the 3-chip result is fewer and exact, so the stack is
		// rebuilt; with any remainder nothing changes.
		if(TempTotalChips<br._BettedCoinOnThis.Count)
		{
			if(TempTotalAmount==0)
			{
				ReplaceChips(TotalAmount,miDifferenttypeCoinAmount,TotalNoOfCoins,BettedObject);
			}
		}
	}
	void ReplaceChips(int TotalAmount,int[] DifferentTypeCoins,int TotalNoOfCoins,GameObject BettedObject)
	{
		int TempTotalAmount=TotalAmount;
		int TempChips=0;
		int TempTotalChips=0;
		RT_BettingObjectProperties br= BettedObject.GetComponent<RT_BettingObjectProperties>();
		// The old chips and the object's offsets and amount are cleared before any new chip is
		// created.
		SetBettedObjectInitialValue(BettedObject);
		// The loop visits TotalNoOfCoins amounts, starting at the largest, and places TempChips
		// copies of each.
		for(int i=0;i<TotalNoOfCoins;i++)
		{
			TempChips=TempTotalAmount/DifferentTypeCoins[4-i];
			TempTotalAmount=TempTotalAmount%DifferentTypeCoins[4-i];
			TempTotalChips=TempTotalChips+TempChips;
			for(int j=0;j<TempChips;j++)
			{
				// Each chip is placed at the bet object's position plus its stored offsets, with a
				// base height of 0.127.
				GameObject NewCoin=Instantiate(Coins[4-i],new Vector3(BettedObject.transform.position.x+br._XPosition,0.127f+br._YPosition,BettedObject.transform.position.z+br._ZPosition),Coins[4-i].transform.rotation)as GameObject;
				NewCoin.tag="BettedChip";
				RT_CoinProperties NewCoinProperties=NewCoin.GetComponent<RT_CoinProperties>();
				NewCoinProperties._BettedObject=BettedObject;
				NewCoinProperties._IntialPosition=CoinInitialPos[4-i];
				RT_BetSelection._rT_BetSelectionInstance.UpdateBettingObjectProperties(NewCoin,BettedObject);
				RT_BetSelection._rT_BetSelectionInstance._ChipContainer.Add(NewCoin);
				
			}
			

		}


	}
	void SetBettedObjectInitialValue(GameObject BettedObject)
	{
		RT_BettingObjectProperties br= BettedObject.GetComponent<RT_BettingObjectProperties>();
		br._XPosition=0;
		br._YPosition=0;
		br._ZPosition=0;
		// Each old chip is taken out of the shared chip container before it is destroyed.
		foreach(GameObject ChipToDestroy in br._BettedCoinOnThis)
		{
			RT_BetSelection._rT_BetSelectionInstance._ChipContainer.Remove(ChipToDestroy);
			Destroy(ChipToDestroy);
		}
		br._BettedCoinOnThis.Clear();
		br._BettedAmountOnThis=0;

	}

}
