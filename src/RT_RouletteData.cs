/*
 * Holds the round's money figures and one list of betting objects per bet type, and settles each
 * spin. SearchWinningNumber checks every list, pays each bet whose number list holds the winning
 * number at that list's odds, writes the new fund through RT_DataHandler, picks a sound from the
 * win-to-stake ratio, and then updates the fields and the labels. Labels and buttons are reached
 * by finding the object named "GamePlayScreen". The static _rT_RouletteData is assigned in Start,
 * so callers that run earlier see null. After the screen fades back in, TotalFundAnimation flashes
 * the fund label and SetGameStatus reopens input for the next round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RT_RouletteData : MonoBehaviour 
{
	
	//MeataData
	public static RT_RouletteData _rT_RouletteData;
	public static int _TableType;
	public static int _MaxTableBet;
	public static int _AmountRange;
	
	
	public int _BettingAmount;
	public int _WinningAmountPerRound;
	public int _ActualWinningAmountPerRound;
	public int _TotalWinningAmount;
	public int _MaxTableLimite;
	/// <summary>
	/// 5000 applies only until Start replaces it with the stored fund.
	/// </summary>
	public int _TotalFund = 5000;
	public int NoOfSpinCount;
	
	//Object Container
	public ArrayList _StraightBetContainer = new ArrayList();
	public ArrayList _SpliteBetContainer = new ArrayList();
	public ArrayList _StreetBetContainer = new ArrayList();
	public ArrayList _BasketBetContainer = new ArrayList();
	public ArrayList _CornerBetContainer = new ArrayList();
	public ArrayList _FirstFiveBetContainer = new ArrayList();
	public ArrayList _SixLineBetContainer = new ArrayList();
	public ArrayList _ColumnBetContainer = new ArrayList();
	public ArrayList _DozenBetContainer = new ArrayList();
	public ArrayList _EvenOddBetContainer = new ArrayList();
	public ArrayList _RedBlackBetContainer = new ArrayList();
	public ArrayList _HighLowContainer = new ArrayList();
	public List<GameObject> _DummyCoinContainer = new List<GameObject>();
	
	public bool _RebetCanBeDo;

	
	// Use this for initialization
	void Start () 
	{
		// The instance is set before the first label update, so later calls through the static
		// reach this object.
		_rT_RouletteData = this;
		_TotalFund=RT_DataHandler.GetTotalFund();
		UpdateFundtext(_TotalFund,0,0);
	}


	/// <summary>
	/// Updates the fundtext.
	/// </summary>
	/// <param name='totalFund'>
	/// Total fund.
	/// </param>
	/// <param name='WinAmount'>
	/// Win amount.
	/// </param>
	/// <param name='BetAmount'>
	/// Bet amount.
	/// </param>
	public void UpdateFundtext(int totalFund,int WinAmount,int BetAmount)
	{
		// The lookup runs on every call; if the screen object is absent, only a log line is
		// written and the labels stay as they were.
		GameObject Obj=GameObject.Find("GamePlayScreen");
		if(Obj)
		{
			GamePlayScreenHandler GPSH=Obj.GetComponent<GamePlayScreenHandler>();
			GPSH._TotalFundText.guiText.text=""+totalFund;
			GPSH._WinAmountText.guiText.text=""+WinAmount;
			GPSH._BetAmountText.guiText.text=""+BetAmount;
		}
		else
		{
			Debug.Log("GamePlayScreenHandler Not Found....");	
		}
	}

	/// <summary>
	/// Only the fields change here; labels change only when UpdateFundtext is called.
	/// </summary>
	public void UpdateFund(int totalFund,int WinAmount,int BetAmount)
	{
		_TotalFund=totalFund;
		_TotalWinningAmount=WinAmount;
		_BettingAmount=BetAmount;
	}
	
	//Search Winning Number
	/// <summary>
	/// Searchs the winning number.
	/// </summary>
	/// <param name='WinningNo'>
	/// Winning no.
	/// </param>
	public void SearchWinningNumber(int WinningNo)
	{
		// Both per-round totals restart at zero, while _TotalWinningAmount keeps growing across
		// rounds.
		_WinningAmountPerRound=0;
		_ActualWinningAmountPerRound=0;
		// The winning flag is cleared on every chip, so after this pass only chips on bets that
		// pay in this round are marked by CoinOnWinningBet.
		foreach(GameObject Coin in RT_BetSelection._rT_BetSelectionInstance._ChipContainer)
			Coin.GetComponent<RT_CoinProperties>()._IsWinningCoin=false;
		if(_StraightBetContainer.Count>0)
		{
			foreach(GameObject Bet in _StraightBetContainer)
			{
				CheckforNumber(Bet,WinningNo,ref _WinningAmountPerRound,35);
			}
		}
		
		if(_SpliteBetContainer.Count>0)
		{
			foreach(GameObject Bet in _SpliteBetContainer)
			{
				CheckforNumber(Bet,WinningNo,ref _WinningAmountPerRound,17);
			}
		}
		
		if(_StreetBetContainer.Count>0)
		{
			foreach(GameObject Bet in _StreetBetContainer)
			{
				CheckforNumber(Bet,WinningNo,ref _WinningAmountPerRound,11);
			}
		}
		
		if(_BasketBetContainer.Count>0)
		{
			foreach(GameObject Bet in _BasketBetContainer)
			{
				CheckforNumber(Bet,WinningNo,ref _WinningAmountPerRound,11);
			}
		}
		
		if(_CornerBetContainer.Count>0)
		{
			foreach(GameObject Bet in _CornerBetContainer)
			{
				CheckforNumber(Bet,WinningNo,ref _WinningAmountPerRound,8);
			}
		}
		
		if(_FirstFiveBetContainer.Count>0)
		{
			foreach(GameObject Bet in _FirstFiveBetContainer)
			{
				CheckforNumber(Bet,WinningNo,ref _WinningAmountPerRound,6);
			}
		}
		
		if(_SixLineBetContainer.Count>0)
		{
			foreach(GameObject Bet in _SixLineBetContainer)
			{
				CheckforNumber(Bet,WinningNo,ref _WinningAmountPerRound,5);
			}
		}
		
		if(_ColumnBetContainer.Count>0)
		{
			foreach(GameObject Bet in _ColumnBetContainer)
			{
				CheckforNumber(Bet,WinningNo,ref _WinningAmountPerRound,2);	
			}
		}
		
		if(_DozenBetContainer.Count>0)
		{
			foreach(GameObject Bet in _DozenBetContainer)
			{
				CheckforNumber(Bet,WinningNo,ref _WinningAmountPerRound,2);	
			}
		}
		
		if(_EvenOddBetContainer.Count>0)
		{
			foreach(GameObject Bet in _EvenOddBetContainer)
			{
				CheckforNumber(Bet,WinningNo,ref _WinningAmountPerRound,1);	
			}
		}
		
		if(_RedBlackBetContainer.Count>0)
		{
			foreach(GameObject Bet in _RedBlackBetContainer)
			{
				CheckforNumber(Bet,WinningNo,ref _WinningAmountPerRound,1);	
			}
		}
		
		if(_HighLowContainer.Count>0)
		{
			foreach(GameObject Bet in _HighLowContainer)
			{
				CheckforNumber(Bet,WinningNo,ref _WinningAmountPerRound,1);	
			}
		}
		
		// The stored fund receives _TotalFund plus the stake-inclusive payout; the in-memory fund
		// set below also subtracts _BettingAmount when the same stake stays on the table.
		RT_DataHandler.SetTotalFund(_TotalFund+_ActualWinningAmountPerRound);
		
		// The ratio uses integer division: stake 10 with winnings 30 gives 3 and the average-win
		// sound, 50 gives 5 and the big-win sound, 5 gives 0 and the loss sound. _BettingAmount
		// must be nonzero here, since integer division by zero throws.
		if((_rT_RouletteData._WinningAmountPerRound/_rT_RouletteData._BettingAmount)>=1 && (_rT_RouletteData._WinningAmountPerRound/_rT_RouletteData._BettingAmount)<=4)
		{
			RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._AvgWin);
		}
		else if((_rT_RouletteData._WinningAmountPerRound/_rT_RouletteData._BettingAmount)>=5)
		{
			RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._BigWin);
		}
		else
		{
			RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._Loss);
		}
		
		// If the stored fund can no longer cover the same stake, every bet is cleared and the
		// stake becomes 0; otherwise the stake is taken again so the bets stay placed. Example:
		// _TotalFund 90, stake 10, no win gives a stored fund of 90, which is not below 10, so
		// _TotalFund becomes 80.
		if(RT_DataHandler.GetTotalFund()<_BettingAmount)
		{
			RT_BetSelection._rT_BetSelectionInstance.ClearAllBet();
			UpdateFund(_TotalFund+_ActualWinningAmountPerRound, _TotalWinningAmount, 0);
			// The win label shows the total from before this round's winnings; SetFund in the
			// wheel manager later redraws it with the full total.
			UpdateFundtext(_TotalFund,_TotalWinningAmount-_WinningAmountPerRound,_BettingAmount);
		}
		else
		{
			UpdateFund(_TotalFund+_ActualWinningAmountPerRound-_BettingAmount, _TotalWinningAmount, _BettingAmount);
			UpdateFundtext(_TotalFund,_TotalWinningAmount-_WinningAmountPerRound,_BettingAmount);
		}	
		
	}
	
	
	
	/// <summary>
	/// Checks for number.
	/// </summary>
	/// <param name='BettedObject'>
	/// Betted object.
	/// </param>
	/// <param name='WinningNo'>
	/// Winning no.
	/// </param>
	/// <param name='WinningAmount'>
	/// Winning amount.
	/// </param>
	/// <param name='ratio'>
	/// Ratio.
	/// </param>
	public void CheckforNumber(GameObject BettedObject,int WinningNo,ref int WinningAmount,int ratio)
	{
		// Objects without RT_BettingObjectProperties are skipped without a message.
		RT_BettingObjectProperties BOP=BettedObject.GetComponent<RT_BettingObjectProperties>();
		if(BOP)
		{
			int[] NoList=BOP._NumberList;
			int Amount=BOP._BettedAmountOnThis;
			for (int i = 0; i <NoList.Length ; i++) 
			{
				if(WinningNo==NoList[i])
				{
					CoinOnWinningBet(BettedObject);
					WinningAmount=WinningAmount+(Amount*ratio);
					// ratio + 1 adds the returned stake: 10 at ratio 35 adds 360 here but 350 to
					// the other two totals.
					_ActualWinningAmountPerRound+=(Amount*(ratio+1));
					_TotalWinningAmount+=Amount*ratio;
					// The break makes a bet pay at most once, even if its list holds the winning
					// number twice.
					break;
				}
			}
		}
	}
	
	
	public void CoinOnWinningBet(GameObject WinningBetObject)
	{
		RT_BettingObjectProperties BOP=WinningBetObject.GetComponent<RT_BettingObjectProperties>();
		if(BOP)
		{
			// Every chip on the winning bet is flagged, and WinAndLossCoinAnimation later picks
			// scale or fade from this flag.
			foreach(GameObject Obj in BOP._BettedCoinOnThis)
			{
				Obj.GetComponent<RT_CoinProperties>()._IsWinningCoin=true;
			}
		}
		else
		{
			Debug.Log("CoinONWinningBet()....BettiedObjectproperties Script Not found......");
		}
	}
	
	
	//On WinningBet
	public void HideActualCoin(List<GameObject> Coin)
	{
		foreach(GameObject Obj in Coin)
		{
			// Only the renderers are switched off; the chips stay in place, and Rebet turns them
			// back on.
			Obj.renderer.enabled=false;
		}
	}
	
	
	
	public List<GameObject> GenerateDummyCoinForAnimation(List<GameObject> CoinContainer)
	{
		List<GameObject> DummyCoinContainer=new List<GameObject>();
		foreach(GameObject Obj in CoinContainer)
		{
			// Each chip is copied with Instantiate; the copies are separate objects, and MoveCoin
			// destroys each one when its slide ends.
			GameObject Clone=Instantiate(Obj) as GameObject;
			DummyCoinContainer.Add(Clone);
		}
		return DummyCoinContainer;
	}
	
	
	
	
	/// <summary>
	/// Moves the coin.
	/// </summary>
	/// <param name='Coin'>
	/// Coin.
	/// </param>
	/// <param name='finalPos'>
	/// Final position.
	/// </param>
	/// <param name='time'>
	/// Time.
	/// </param>
	/// <param name='Delay'>
	/// Delay.
	/// </param>
	private void MoveCoin(GameObject Coin,Vector3 finalPos,float time,float Delay)
	{
		// The dummy is destroyed when its move completes, so every animated copy removes itself.
		Animations.Move(Coin,Coin.transform.position, finalPos, time,Delay,_EaseType.easeOutQuad,0,false,false,delegate(System.Object des)
		{
			DestroyDummyCoin(Coin);
		});
	}
	
	
	/// <summary>
	/// Fades out coin.
	/// </summary>
	/// <param name='Coin'>
	/// Coin.
	/// </param>
	/// <param name='fade'>
	/// Fade.
	/// </param>
	/// <param name='time'>
	/// Time.
	/// </param>
	/// <param name='Delay'>
	/// Delay.
	/// </param>
	private void FadeOutCoin(GameObject Coin,float fade,float time,float Delay)
	{
		// A losing coin fades from its current alpha to the given value, then slides to x = -4 and
		// is destroyed.
		Animations.Fade(Coin, Coin.renderer.material.color.a, fade, time,Delay,_EaseType.linear,0,false,false,delegate(System.Object fun)
		{
			MoveCoin(Coin,new Vector3(-4f,Coin.transform.position.y,Coin.transform.position.z),1.0f,0.1f);
		});
	}
	
	/// <summary>
	/// Scales the coin.
	/// </summary>
	/// <param name='Coin'>
	/// Coin.
	/// </param>
	/// <param name='finalScale'>
	/// Final scale.
	/// </param>
	/// <param name='time'>
	/// Time.
	/// </param>
	/// <param name='Delay'>
	/// Delay.
	/// </param>
	private void ScaleCoin(GameObject Coin,Vector3 finalScale,float time,float Delay)
	{
	Animations.Scale(Coin,Coin.transform.localScale,finalScale,time,Delay,_EaseType.linear,1,false,true,delegate(System.Object fun)
		{
			// A winning coin slides to x = -4 and is destroyed after its scale animation ends,
			// just as a faded losing coin does.
			MoveCoin(Coin,new Vector3(-4f,Coin.transform.position.y,Coin.transform.position.z),1.0f,0.1f);
		});
		
	}
	
	
	/// <summary>
	/// Winnings the number indi cation.
	/// </summary>
	/// <param name='Indicator'>
	/// Indicator.
	/// </param>
	/// <param name='WinningNoPos'>
	/// Winning no position.
	/// </param>
	private void WinningNumberIndication(GameObject Indicator,Vector3 WinningNoPos)
	{
		Animations.Move(Indicator,Indicator.transform.position,WinningNoPos,1.0f,0.0f,_EaseType.linear,0,false,false,null);
	}
	
	
	/// <summary>
	/// Updates the button disable status.
	/// </summary>
	/// <param name='SpinBtn'>
	/// If set to <c>true</c> spin button.
	/// </param>
	/// <param name='MenuBtn'>
	/// If set to <c>true</c> menu button.
	/// </param>
	/// <param name='ClearBtn'>
	/// If set to <c>true</c> clear button.
	/// </param>
	public void UpdateButtonDisableStatus(bool SpinBtn,bool MenuBtn,bool ClearBtn)
	{
		GameObject GamePlayObject=GameObject.Find("GamePlayScreen");
		if(GamePlayObject)
		{
			// The three flags pass straight through; true disables the button.
			GamePlayObject.GetComponent<GamePlayScreenHandler>().MakeButtonsDisable(SpinBtn, MenuBtn, ClearBtn);
		}
		else
		{
			Debug.Log("GamePlayObject Not Found......");
		}
	}
	
	
	/// <summary>
	/// Wins the and loss coin animation.
	/// </summary>
	/// <param name='DummyCoinContainer'>
	/// Dummy coin container.
	/// </param>
	public void WinAndLossCoinAnimation(List<GameObject> DummyCoinContainer)
	{
		foreach(GameObject Coin in DummyCoinContainer)
		{
			if(Coin.GetComponent<RT_CoinProperties>()._IsWinningCoin)
			{
				
				ScaleCoin(Coin, Coin.transform.localScale+new Vector3(0.1f,0.1f,0f), 0.5f, 0.2f);
			}
			else
			{
				FadeOutCoin(Coin,0.5f,0.5f,0.2f);
			}
		}
	}
	
	/// <summary>
	/// Clears the dummy coin container.
	/// </summary>
	/// <param name='DummyCoinContainer'>
	/// Dummy coin container.
	/// </param>
	public void ClearDummyCoinContainer(List<GameObject> DummyCoinContainer)
	{
		// Only the list references are removed; the coin objects themselves are not destroyed
		// here.
		if(DummyCoinContainer.Count>0)
		{
			DummyCoinContainer.Clear();
		}
	}
	
	/// <summary>
	/// Destroies the dummy coin.
	/// </summary>
	/// <param name='DummyCoin'>
	/// Dummy coin.
	/// </param>
	private void DestroyDummyCoin(GameObject DummyCoin)
	{
		Destroy(DummyCoin);
	}
	
	/// <summary>
	/// Rebet the specified CoinContainer.
	/// </summary>
	/// <param name='CoinContainer'>
	/// Coin container.
	/// </param>
	public void Rebet(List<GameObject> CoinContainer)
	{
		foreach(GameObject Obj in CoinContainer)
		{
			Vector3 Current=Obj.transform.position;
			// Each chip is placed at its recorded initial position and animated back to where it
			// sat, made visible and unmarked, so chips hidden in the last round reappear on their
			// bets.
			Vector3 Intial=Obj.GetComponent<RT_CoinProperties>()._IntialPosition;
			Obj.transform.position=Intial;
			Animations.Move(Obj,Intial,Current,0.3f,0.1f,_EaseType.easeOutCirc,0,false,false,null);
			Obj.renderer.enabled=true;
			Obj.GetComponent<RT_CoinProperties>()._IsWinningCoin=false;
		}
		_WinningAmountPerRound=0;
		// Placing the bets again takes the stake from the in-memory fund once more.
		UpdateFund(_TotalFund-_BettingAmount, _TotalWinningAmount, _BettingAmount);
		UpdateFundtext(_TotalFund,_TotalWinningAmount,_BettingAmount);
		
		
	}
	
	//Funantion
	public void TotalFundAnimation(bool status)
	{
		GameObject GamePlayObject=GameObject.Find("GamePlayScreen");
		if(GamePlayObject)
		{	
			GameObject TotalFundText=GamePlayObject.GetComponent<GamePlayScreenHandler>()._TotalFundText.gameObject;
			// false flashes the label red and true flashes it green, each fading back to white;
			// SetGameStatus runs only after the return to white, while the scale animation runs
			// alongside.
			if(!status)
			{
				
				Animations.Colour(TotalFundText,TotalFundText.guiText.material.color,new Color(1f,0f,0f,1.0f),0.3f,0f,_EaseType.linear,0,false,false,delegate(System.Object Fu) 
			                      {
					Animations.Colour(TotalFundText,TotalFundText.guiText.material.color,new Color(1f,1f,1f,1.0f),0.3f,0.1f,_EaseType.linear,0,false,false,delegate(System.Object fu) 
					{
						
						SetGameStatus();				
				});
			});
		}
			else
		{
			Animations.Colour(TotalFundText,TotalFundText.guiText.material.color,new Color(0f,1f,0f,1.0f),0.3f,0f,_EaseType.linear,0,false,false,delegate(System.Object Fu) 
			                      {
				Animations.Colour(TotalFundText,TotalFundText.guiText.material.color,new Color(1f,1f,1f,1.0f),0.3f,0.1f,_EaseType.linear,0,false,false,delegate(System.Object fu) 
				                  {
					
					SetGameStatus();				
				});
									  
			});
		}
			Animations.Scale(TotalFundText,TotalFundText.transform.localScale,TotalFundText.transform.localScale+new Vector3(0.1f,0.1f,0f),0.5f,0f,_EaseType.linear,0,false,true,null);
			
		}
		else
		{
			Debug.Log("GamePlayObject Not Found......");
		}
	}
	
	public void SetGameStatus()
	{
		// Clearing these flags lets Escape work again and marks the spin as over.
		RT_DataHandler.AnimationIsDone=true;
		RT_DataHandler.RouletteRotation=false;
		// With no fund left, only the menu works; with no stake, betting is allowed but spin and
		// clear stay off; otherwise all three buttons are enabled.
		if(RT_DataHandler.GetTotalFund()==0)
		{
			RT_BetSelection._rT_BetSelectionInstance.SetTouchEnable(false);
			UpdateButtonDisableStatus(true,false,true);
		}
		else if(_BettingAmount==0)
		{
			RT_BetSelection._rT_BetSelectionInstance.SetTouchEnable(true);
			UpdateButtonDisableStatus(true,false,true);
		}
		else
		{
			RT_BetSelection._rT_BetSelectionInstance.SetTouchEnable(true);
			UpdateButtonDisableStatus(false,false,false);
		}
	}
}
