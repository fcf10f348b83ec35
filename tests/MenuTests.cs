/*
 * Checks the menu as the constructor's launch brings it up: first-start defaults, the sound
 * toggle, table choice, the stake reel, the free-coin timer, page requests and quitting. Several
 * tests relaunch to show that a choice was saved to PlayerPrefs rather than held in memory, since
 * Launch resets every static field but keeps PlayerPrefs.
 */
using System;
using UnityEngine;
using Xunit;

// The main menu's jobs, through the example's levels and the player's commands.
public class MenuTests : World
{
	public MenuTests()
	{
		Launch();
	}

	[Fact]
	public void FirstStartSavesTheFundShowsItAsksForAdsAndTurnsTheWheel()
	{
		// A first start writes its defaults to PlayerPrefs.
		Assert.Equal(5000, RT_DataHandler.GetTotalFund());
		Assert.Equal(1, RT_DataHandler.GetMainTableSelectionBtnValue());
		Assert.Equal(1, RT_DataHandler.GetSoundValue());
		Assert.Contains("TotalFund: 5000", Show());
		Assert.Contains("fps: 60.00 FPS", Show());
		Assert.Equal(1, Count("page: Show_FullScreen_Ads"));
		Assert.Equal(1, Count("page: Show_Banner_Top_Ads"));
		// The wheel turns on its own, so its rotation differs half a second later.
		Quaternion before = GameObject.Find("MenuWheel(Clone)").transform.rotation;
		Do("wait 0.5");
		Assert.NotEqual(before.w, GameObject.Find("MenuWheel(Clone)").transform.rotation.w);
	}

	[Fact]
	public void SoundGoesOffAndStaysOffAtTheNextStart()
	{
		Do("click ButtonSound", "click ButtonHelp");
		// Two clicks print only one click sound, because the sound was turned off by the first.
		Assert.Equal(1, Count("sound: ButtonClick"));
		// The relaunch restores the off state and mutes the listener.
		Launch();
		Assert.Contains("ButtonSound [SoundOff]", Show());
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void TheChosenTableSwapsIntoTheTabAndIsKept()
	{
		// The first click on table 2 leaves the saved choice at 1.
		Do("click ButtonTableSelection2");
		Assert.Equal(1, RT_DataHandler.GetMainTableSelectionBtnValue());
		// Table 2 is only taken once table 1 has been clicked, and its button then shows the
		// disabled image.
		Do("click ButtonTableSelection1", "wait 1", "click ButtonTableSelection2", "wait 1");
		Assert.Equal(2, RT_DataHandler.GetMainTableSelectionBtnValue());
		Assert.Contains("ButtonTableSelection2 [Table1-Disabled]", Show());
		Launch();
		Assert.Contains("SelectedTable2 [SelectedTable2]", Show());
		Assert.DoesNotContain("SelectedTable1 [SelectedTable1]", Show());
	}

	[Fact]
	public void TheStakeReelStopsAtItsEndsAndIsKept()
	{
		// One move up and four moves down leave position 3, so the reel stops at its lower end,
		// and the relaunch brings back the disabled down button.
		Do("click ButtonMoveUp", "click ButtonMoveDown", "wait 1", "click ButtonMoveDown", "wait 1", "click ButtonMoveDown", "wait 1", "click ButtonMoveDown", "wait 1");
		Assert.Equal(3, RT_DataHandler.GetSlotobjectPos());
		Launch();
		Assert.Contains("ButtonMoveDown [ButtonMoveDown-Disabled]", Show());
		Assert.Contains("ButtonMoveUp [ButtonMoveUp]", Show());
	}

	[Fact]
	public void FreeCoinsComeFourHoursAfterTheLastCollection()
	{
		// Right after the first start the timer shows just under four hours, and collecting adds
		// nothing.
		Assert.Contains("Timer: 03:59:5", string.Join("\n", Show()));
		Do("click ButtonCollectCoin");
		Assert.Equal(5000, RT_DataHandler.GetTotalFund());

		// A collection saved four hours and one second ago makes the coins due, and collecting
		// adds 200 and then disables the button.
		RT_DataHandler.SetLastCollectedTime(DateTime.Now.AddHours(-4).AddSeconds(-1));
		Launch();
		Do("click ButtonCollectCoin");
		Assert.Contains("TotalFund: 5200", Show());
		Assert.Contains("ButtonCollectCoin [ButtonCollectCoin-Disabled]", Show());
		Assert.Equal(5200, RT_DataHandler.GetTotalFund());
	}

	[Fact]
	public void AchievementsAndLeaderboardAreAskedOfThePage()
	{
		Do("click ButtonAchivment", "click ButtonLB");
		Assert.Equal(1, Count("page: Show_Achievement"));
		Assert.Equal(1, Count("page: Show_Score"));
	}

	[Fact]
	public void EscapeQuitsThroughThePage()
	{
		Do("key Escape");
		Assert.Equal(1, Count("page: ApplicationQuit"));
		Assert.True(Player.HasQuit);
	}

	[Fact]
	public void HelpOnlyClicks()
	{
		// Only output printed after this point is compared, so help must print nothing but its
		// click sound.
		int before = Output.ToString().Length;
		Do("click ButtonHelp", "wait 1");
		Assert.Equal("sound: ButtonClick\n", Output.ToString().Substring(before).Replace("\r", ""));
	}
}
