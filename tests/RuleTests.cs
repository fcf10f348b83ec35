/*
 * Tests the scripts' rules directly in an empty world, without launching the program. The
 * constructor builds a sound object, an inactive data object and an inactive bet selection, and
 * installs them as the static instances the scripts use. Spot and Chip make bare betting spots and
 * chips. Each test fills the data object's containers and calls SearchWinningNumber, the
 * achievement handler, the coin replacer, the bet remover or the history handler. It then checks
 * fields, saved values and the page messages printed to Output.
 */
using System.Collections;
using UnityEngine;
using Xunit;

// The rules the jobs rest on, on the scripts themselves in an empty world.
public class RuleTests : World
{
	RT_RouletteData mData;

	public RuleTests()
	{
		Add<AudioSource>("Sound").gameObject.AddComponent<RT_SoundManager>();
		// Inactive objects get no Awake or Start, so only the test's direct calls change this
		// data.
		mData = Add<RT_RouletteData>("Data", false);
		// Set by hand because the base constructor's reset left it null.
		RT_RouletteData._rT_RouletteData = mData;
		RT_BetSelection._rT_BetSelectionInstance = Add<RT_BetSelection>("BetSelection", false);
	}

	/// <summary>
	/// Every spot is an outside bet staked with the given amount, and it wins only on the numbers
	/// listed.
	/// </summary>
	static GameObject Spot(string name, int amount, params int[] numbers)
	{
		RT_BettingObjectProperties spot = Add<RT_BettingObjectProperties>(name);
		spot._NumberList = numbers;
		spot._BettedAmountOnThis = amount;
		spot._BetCategory = "OutSide";
		return spot.gameObject;
	}

	GameObject Chip(GameObject spot, bool winning)
	{
		RT_CoinProperties chip = Add<RT_CoinProperties>("Chip");
		chip._BettedObject = spot;
		chip._IsWinningCoin = winning;
		return chip.gameObject;
	}

	/// <summary>
	/// Each case puts one spot staked 10 on 7 and 8 into the named container.
	/// </summary>
	[Theory]
	[InlineData("_StraightBetContainer", 35)]
	[InlineData("_SpliteBetContainer", 17)]
	[InlineData("_StreetBetContainer", 11)]
	[InlineData("_BasketBetContainer", 11)]
	[InlineData("_CornerBetContainer", 8)]
	[InlineData("_FirstFiveBetContainer", 6)]
	[InlineData("_SixLineBetContainer", 5)]
	[InlineData("_ColumnBetContainer", 2)]
	[InlineData("_DozenBetContainer", 2)]
	[InlineData("_EvenOddBetContainer", 1)]
	[InlineData("_RedBlackBetContainer", 1)]
	[InlineData("_HighLowContainer", 1)]
	public void EachBetTypePaysItsRatioOnItsNumbersAlone(string container, int ratio)
	{
		((ArrayList)typeof(RT_RouletteData).GetField(container).GetValue(mData)).Add(Spot("Bet", 10, 7, 8));
		// With a fund of 990 and 10 staked, a win on 8 pays 10×ratio and saves the stake plus the
		// win; for a straight that is 350, so 1350 is saved.
		mData._TotalFund = 990;
		mData._BettingAmount = 10;
		mData.SearchWinningNumber(8);
		Assert.Equal(10 * ratio, mData._WinningAmountPerRound);
		Assert.Equal(990 + 10 * (ratio + 1), RT_DataHandler.GetTotalFund());

		// 9 is not on the spot, so nothing is won.
		mData.SearchWinningNumber(9);
		Assert.Equal(0, mData._WinningAmountPerRound);
	}

	[Fact]
	public void OutsideStreaksSendTheirAchievementOnceAndResetOnALoss()
	{
		// RED wins in every round, while EVEN loses only in the second.
		GameObject red = Spot("RED", 10), even = Spot("EVEN", 10);
		red.GetComponent<RT_BettingObjectProperties>()._BetType = "RedBlack";
		for (int round = 0; round < 4; round++)
			RT_AchivmentHandler.OutSideAchivement(new[] { Chip(red, true), Chip(even, round != 1) });
		// Four straight red wins send achievement 4 once, and no achievement 3 is sent.
		Assert.Equal(1, Count("page: Send_Achievement 4"));
		Assert.Equal(0, Count("page: Send_Achievement 3"));
		// The even streak counts only the two wins after its loss.
		Assert.Equal(2, RT_DataHandler.GetEvenBetWin());

		// A lone losing red chip resets the outside and colour streaks to zero.
		RT_AchivmentHandler.OutSideAchivement(new[] { Chip(red, false) });
		Assert.Equal(0, RT_DataHandler.GetOutSideBetWin());
		Assert.Equal(0, RT_DataHandler.GetColorBetWin());
	}

	[Fact]
	public void AChipThatWonOnceDoesNotCountInTheRoundsItLoses()
	{
		GameObject even = Spot("EVEN", 10, 2, 4);
		GameObject chip = Chip(even, false);
		even.GetComponent<RT_BettingObjectProperties>()._BettedCoinOnThis.Add(chip);
		mData._EvenOddBetContainer.Add(even);
		RT_BetSelection._rT_BetSelectionInstance._ChipContainer.Add(chip);
		mData._TotalFund = 990;
		mData._BettingAmount = 10;
		// Spin 4 wins the even bet, then 3 loses it.
		foreach (int number in new[] { 4, 3 })
		{
			mData.SearchWinningNumber(number);
			RT_AchivmentHandler.OutSideAchivement(RT_BetSelection._rT_BetSelectionInstance._ChipContainer.ToArray());
		}
		// After the loss both streaks are zero, so the chip's win in the first round is not
		// counted in the second.
		Assert.Equal(0, RT_DataHandler.GetEvenBetWin());
		Assert.Equal(0, RT_DataHandler.GetOutSideBetWin());
	}

	[Fact]
	public void WinRatiosSendEveryTierReached()
	{
		RT_AchivmentHandler.AmountAchivement(12, 1);
		RT_AchivmentHandler.AmountAchivement(4, 1);
		RT_AchivmentHandler.AmountAchivement(35, 0);
		// Of the first three calls, only these two achievements are printed, in this order, and
		// nothing else.
		Assert.Equal("page: Send_Achievement 2\npage: Send_Achievement 5\n", Output.ToString().Replace("\r", ""));
		RT_AchivmentHandler.AmountAchivement(35, 1);
		Assert.Equal(1, Count("page: Send_Achievement 7"));
	}

	[Fact]
	public void ZeroHeroNeedsALoneBetThatWinsOnZero()
	{
		mData._StraightBetContainer.Add(Spot("Zero", 10, 0));
		RT_AchivmentHandler.ZeroHeroAchivement(0, 350);
		mData._DozenBetContainer.Add(Spot("Dozen", 10, 1));
		RT_AchivmentHandler.ZeroHeroAchivement(0, 350);
		// The first call has a lone straight on zero; the second adds a dozen bet, and no second
		// achievement is sent.
		Assert.Equal(1, Count("page: Send_Achievement 1"));
	}

	[Fact]
	public void ChipsOnASpotAreReplacedByTheFewestThatMakeTheSameAmount()
	{
		// The chip prefabs are worth 1, 5, 10, 50 and 100, and the instantiator stays inactive so
		// only these values are set.
		RT_ObjectInstantiator instantiator = Add<RT_ObjectInstantiator>("Instantiator", false);
		RT_ObjectInstantiator._rT_ObjectInstantiatorInstance = instantiator;
		instantiator._Chips = new GameObject[5];
		int[] amounts = { 1, 5, 10, 50, 100 };
		for (int i = 0; i < 5; i++)
		{
			instantiator._Chips[i] = Add<RT_CoinProperties>("Chip" + amounts[i]).gameObject;
			instantiator._Chips[i].GetComponent<RT_CoinProperties>()._CoinAmount = amounts[i];
		}
		RT_ReplaceWithMinimum replace = Add<RT_ReplaceWithMinimum>("Replace");
		// One frame lets the active replacer run its start-up callbacks.
		Frames(1);

		GameObject spot = Spot("Bet", 0);
		RT_BettingObjectProperties properties = spot.GetComponent<RT_BettingObjectProperties>();
		// One 5 chip and five 1 chips add up to 10 on the spot.
		foreach (int amount in new[] { 5, 1, 1, 1, 1, 1 })
		{
			GameObject chip = Object.Instantiate(instantiator._Chips[amount == 5 ? 1 : 0]) as GameObject;
			RT_BetSelection._rT_BetSelectionInstance._ChipContainer.Add(chip);
			RT_BetSelection._rT_BetSelectionInstance.UpdateBettingObjectProperties(chip, spot);
		}
		replace.CheckforCoinReplacementWithMinimum(properties._BettedAmountOnThis, 5, spot);
		// The six chips become one 10 chip, tagged BettedChip, and the bet selection tracks only
		// that chip.
		Assert.Single(properties._BettedCoinOnThis);
		Assert.Equal(10, ((GameObject)properties._BettedCoinOnThis[0]).GetComponent<RT_CoinProperties>()._CoinAmount);
		Assert.Equal("BettedChip", ((GameObject)properties._BettedCoinOnThis[0]).tag);
		Assert.Single(RT_BetSelection._rT_BetSelectionInstance._ChipContainer);

		GameObject kept = (GameObject)properties._BettedCoinOnThis[0];
		// A spot that already holds the fewest chips keeps its chip object.
		replace.CheckforCoinReplacementWithMinimum(10, 5, spot);
		Assert.Same(kept, properties._BettedCoinOnThis[0]);
	}

	[Fact]
	public void BetsAreClearedWhenTheSavedFundCannotCoverThemAgain()
	{
		RT_BetRemover._rT_BetRemoverInstance = Add<RT_BetRemover>("BetRemover", false);
		GameObject spot = Spot("Bet", 10, 7);
		spot.GetComponent<RT_BettingObjectProperties>()._BettingIsDoneOnThis = true;
		mData._DozenBetContainer.Add(spot);
		RT_BetSelection._rT_BetSelectionInstance._ChipContainer.Add(Chip(spot, false));
		// A saved fund of 5 cannot cover the 10 staked.
		mData._TotalFund = 5;
		mData._BettingAmount = 10;
		// 8 is not 7, so the dozen bet loses. The fund stays 5, too little to repeat the bet, so
		// every container, chip list, spot amount and the bet total is cleared.
		mData.SearchWinningNumber(8);
		Assert.Equal(5, RT_DataHandler.GetTotalFund());
		Assert.Empty(mData._DozenBetContainer);
		Assert.Empty(RT_BetSelection._rT_BetSelectionInstance._ChipContainer);
		Assert.Equal(0, spot.GetComponent<RT_BettingObjectProperties>()._BettedAmountOnThis);
		Assert.Equal(0, mData._BettingAmount);
	}

	[Fact]
	public void HistoryKeepsTheLastFiveNumbersInTheirColours()
	{
		GamePlayScreenHandler screen = Add<GamePlayScreenHandler>("GamePlayScreen");
		// Disabled, so its Update does not run and only the history handler writes these texts.
		screen.enabled = false;
		screen._HistoryText = new GUIText[6];
		for (int i = 0; i < 6; i++)
			screen._HistoryText[i] = Add<GUIText>("History" + i);
		RT_HistoryHandler history = Add<RT_HistoryHandler>("HistoryHandler");
		history._WinnigNoBgPrefb = new GameObject("WinningNoBg");
		Add<GUIText>("WinningNo").transform.parent = history._WinnigNoBgPrefb.transform;
		Frames(1);
		int[] numbers = { 1, 2, 0, -1, 5, 36 };
		// Each pass sets the spin count, clears the winning-number animation, counts the spin and
		// records the number.
		for (int i = 0; i < numbers.Length; i++)
		{
			mData.NoOfSpinCount = i;
			history.DisableAnimationObject();
			mData.NoOfSpinCount++;
			history.CreateHistory(numbers[i], i);
		}
		// The first of six numbers falls out; -1 shows as 00 and the newest, 36, wraps to the
		// first text.
		string[] shown = { "2", "0", "00", "5", "36" };
		for (int i = 0; i < 5; i++)
		{
			GUIText text = screen._HistoryText[i == 4 ? 0 : i + 1];
			Assert.True(text.gameObject.activeSelf);
			Assert.Equal(shown[i], text.text);
		}
		Assert.False(screen._HistoryText[5].gameObject.activeSelf);
		// The text showing 2 is black, 00 is green and 36 is red.
		Assert.Equal(new Color(0f, 0f, 0f, 0f), screen._HistoryText[1].color);
		Assert.Equal(new Color(0f, 1f, 0f, 0f), screen._HistoryText[3].color);
		Assert.Equal(new Color(1f, 0f, 0f, 0f), screen._HistoryText[0].color);
	}
}
