/*
 * Drives the program from the menu into the table screen through Player commands, and checks what
 * it prints, saves and sends to the page. Each test starts at the menu because of the
 * constructor's launch. Play relaunches with a fixed random seed and presses play, so any fund or
 * stake range saved through RT_DataHandler beforehand is read at that start. Bets are placed by
 * dragging chip clones onto named spots. Results are read back through Show, Count, the saved
 * values and the scripts' public fields.
 */
using UnityEngine;
using Xunit;

// The game play jobs, through the example's levels and the player's commands.
public class GamePlayTests : World
{
	public GamePlayTests()
	{
		// Every test begins at the menu, with PlayerPrefs already cleared by the base constructor.
		Launch();
	}

	// With this seed the ball comes to rest over 32 (red, even) on table 1.
	static void Play()
	{
		Launch();
		// Set after the launch and before the play click, so each spin a test triggers follows the
		// same random sequence.
		UnityEngine.Random.seed = 1;
		// Three seconds lets the table screen come up before the caller drags any chip.
		Do("click ButtonPlay", "wait 3");
	}

	static RT_BettingObjectProperties Spot(string name)
	{
		// Find returns null for a missing or inactive object, so a wrong spot name throws here
		// rather than failing an assert.
		return GameObject.Find(name).GetComponent<RT_BettingObjectProperties>();
	}

	[Fact]
	public void PlayNeedsTheStakeRangesMinimumFund()
	{
		// Stake range position 3 with 4999 saved; the launch reads both from PlayerPrefs, so play
		// is refused with the pop-up and no table appears.
		RT_DataHandler.SetSlotobjectPos(3);
		RT_DataHandler.SetTotalFund(4999);
		Launch();
		Do("click ButtonPlay", "wait 1");
		Assert.Contains("NotEnoughMoney [NotEnoughMoney]", Show());
		Assert.Null(GameObject.Find("GamePlayScreen"));

		// One coin more, 5000, is enough, and Play relaunches so the new value is read.
		RT_DataHandler.SetTotalFund(5000);
		Play();
		Assert.Contains("Fund: 5000", Show());
		Assert.Equal(999999999, RT_RouletteData._MaxTableBet);
		Assert.Equal(50000, RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._Chips[4].GetComponent<RT_CoinProperties>()._CoinAmount);
	}

	[Fact]
	public void ChipsDraggedOntoSpotsAreStakedGatheredAndSpreadOverARaceTrack()
	{
		RT_DataHandler.SetTotalFund(40);
		Play();
		// Five drags of a 1 chip: the fund drops from 40 to 35, yet the spot holds a single chip,
		// so the stacked chips are merged.
		for (int i = 0; i < 5; i++)
			Do("drag Chip1(Clone) Straight17", "wait 1");
		Assert.Contains("Fund: 35", Show());
		Assert.Contains("Bet: 5", Show());
		Assert.Single(Spot("Straight17")._BettedCoinOnThis);

		// A race-track bet spreads Chip3 over several straight spots at 10 each, raising the total
		// from 5 to 35.
		Do("drag Chip3(Clone) ZeroNeighbours", "wait 1");
		Assert.Equal(10, Spot("Straight26")._BettedAmountOnThis);
		Assert.Equal(10, Spot("Straight0")._BettedAmountOnThis);
		Assert.Contains("Bet: 35", Show());

		// Only 5 is left in the fund, so Chip4 is refused: the pop-up shows, and neither the total
		// nor LOW changes.
		Do("drag Chip4(Clone) LOW", "wait 1");
		Assert.Contains("NotEnoughMoney [NotEnoughMoney]", Show());
		Assert.Contains("Bet: 35", Show());
		Assert.Equal(0, Spot("LOW")._BettedAmountOnThis);
	}

	[Fact]
	public void ChipsLetGoOffTheSpotsGoBack()
	{
		Play();
		Do("drag Chip3(Clone) Straight17", "wait 1");
		GameObject surface = GameObject.Find("TableSurface");
		// With the surface hidden the drop lands on nothing, so the chip goes back with the missed
		// sound.
		surface.SetActive(false);
		Do("drag Chip1(Clone) Chip1(Clone)", "wait 1");
		Assert.Equal(1, Count("sound: CoinMissed"));
		surface.SetActive(true);
		// Dropping the staked copy on the bare surface takes the bet off: the fund returns to
		// 5000, spin is disabled and the straight container empties.
		Do("drag Chip3(Clone)(Clone) TableSurface", "wait 1");
		Assert.Contains("Fund: 5000", Show());
		Assert.Contains("ButtonSpin [ButtonSpin-Disabled]", Show());
		Assert.Empty(RT_RouletteData._rT_RouletteData._StraightBetContainer);
	}

	[Fact]
	public void ClearTakesEveryBetBack()
	{
		Play();
		// Two bets on different spots, then Clear.
		Do("drag Chip3(Clone) Straight17", "drag Chip2(Clone) RED", "wait 1", "click ButtonClear", "wait 1");
		Assert.Contains("Fund: 5000", Show());
		Assert.Contains("Bet: 0", Show());
		Assert.Empty(RT_RouletteData._rT_RouletteData._RedBlackBetContainer);
		Assert.Null(GameObject.Find("Chip2(Clone)(Clone)"));
	}

	[Fact]
	public void ASpinPaysEachWinningBetSavesTheFundAndKeepsTheBets()
	{
		Play();
		// Stakes are 10 on RED, 10 on Straight32 and 5 on Straight17, 25 in all.
		Do("drag Chip3(Clone) RED", "drag Chip3(Clone) Straight32", "drag Chip2(Clone) Straight17", "wait 1", "click ButtonSpin", "wait 12");
		// On 32 the two winning stakes come back (20) with 360 won, 10×35 on the straight plus
		// 10×1 on red, so 5355 is saved.
		Assert.Equal(5000 - 25 + 20 + 360, RT_DataHandler.GetTotalFund());
		string[] shown = Show();
		// The shown fund is 25 below the saved one because the 25 staked stays on the table for
		// the next spin.
		Assert.Contains("Fund: 5330", shown);
		Assert.Contains("Win: 360", shown);
		Assert.Contains("Bet: 25", shown);
		Assert.Contains("WinningNo: 32", shown);
		Assert.Contains("History0: 32", shown);
		Assert.Contains("ButtonSpin [ButtonSpin]", shown);
		Assert.Equal(1f, GameObject.Find("History0").guiText.color.r);
		Assert.Equal(360, RT_DataHandler.GetScore());
		Assert.Equal(1, Count("page: Send_Score 360"));
		Assert.Equal(1, Count("page: Send_Achievement 5"));
		Assert.Equal(1, Count("sound: BigWin"));
	}

	[Fact]
	public void HomeAndEscapeGoBackToTheMenuWithTheSavedFund()
	{
		Play();
		// Going home with 10 staked still shows 5000, so the saved fund is not charged for a bet
		// that was never spun.
		Do("drag Chip3(Clone) Straight17", "wait 1", "click ButtonHome", "wait 2");
		Assert.Contains("TotalFund: 5000", Show());

		RT_DataHandler.SetTotalFund(4000);
		Play();
		// Escape at the table returns to the menu instead of quitting.
		Do("key Escape", "wait 2");
		Assert.Contains("TotalFund: 4000", Show());
		Assert.False(Player.HasQuit);
	}

	[Fact]
	public void TheTableLimitPopUpSendsTheChipBackClosesAndGivesTouchBack()
	{
		Play();
		// Chip5 brings the bet to the table limit of 100, so one more chip on RED raises the limit
		// pop-up and is not staked.
		Do("drag Chip5(Clone) Straight17", "wait 1", "drag Chip1(Clone) RED", "wait 0.5");
		Assert.Contains("MaxLimit100 [MaxLimit100]", Show());
		Assert.Contains("Bet: 100", Show());
		// Three seconds after the drag the pop-up has closed by itself.
		Do("wait 2.5");
		Assert.DoesNotContain("MaxLimit100 [MaxLimit100]", Show());
		// The staked chip can be dragged off again, so touch was given back.
		Do("drag Chip5(Clone)(Clone) TableSurface", "wait 1");
		Assert.Contains("Bet: 0", Show());
	}
}
