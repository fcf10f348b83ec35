/*
 * Checks the not-enough-money pop-up and the shop, reached from the menu and from the table,
 * through clicks, keys and drags. One test sets the purchase result the host page returns and puts
 * it back in a finally block. The reset keeps later tests seeing unpaid purchases, so their fund
 * stays unchanged.
 */
using UnityEngine;
using Xunit;

// The not-enough-money pop-up and the shop, from the menu and from game play.
public class ShopTests : World
{
	public ShopTests()
	{
		Launch();
	}

	[Fact]
	public void NotEnoughMoneyOnTheMenuGoesBackOrToTheShop()
	{
		// A fund of 10 with stake position 1 is too little for table 1.
		RT_DataHandler.SetTotalFund(10);
		RT_DataHandler.SetSlotobjectPos(1);
		Launch();
		// Ok closes the pop-up.
		Do("click ButtonTableSelection1", "wait 1", "click ButtonPlay", "wait 1", "click ButtonOk", "wait 1");
		Assert.DoesNotContain("NotEnoughMoney [NotEnoughMoney]", Show());
		Do("click ButtonTableSelection3", "wait 1");
		Assert.Equal(3, RT_DataHandler.GetMainTableSelectionBtnValue());
		// Escape also closes the pop-up, after table 3 was chosen.
		Do("click ButtonPlay", "wait 1", "key Escape", "wait 1");
		Assert.DoesNotContain("NotEnoughMoney [NotEnoughMoney]", Show());
		// Shop replaces the pop-up with the shop, which shows the fund of 10.
		Do("click ButtonPlay", "wait 1", "click ButtonShop", "wait 1");
		Assert.Contains("ShopFund: 10", Show());
		Assert.DoesNotContain("NotEnoughMoney [NotEnoughMoney]", Show());
		// Back returns to a working menu where Escape quits.
		Do("click ButtonBack", "wait 1", "key Escape");
		Assert.True(Player.HasQuit);
	}

	[Fact]
	public void NotEnoughMoneyAtTheTableGivesTheTableBack()
	{
		RT_DataHandler.SetTotalFund(10);
		Launch();
		// Chip3 on RED uses all 10, so the next chip is refused with the pop-up.
		Do("click ButtonPlay", "wait 3", "drag Chip3(Clone) RED", "wait 1", "drag Chip1(Clone) RED", "wait 1");
		Assert.Contains("NotEnoughMoney [NotEnoughMoney]", Show());
		// After Ok, the staked chip can still be dragged off, and the fund is back at 10.
		Do("click ButtonOk", "wait 1", "drag Chip3(Clone)(Clone) TableSurface", "wait 1");
		Assert.DoesNotContain("NotEnoughMoney [NotEnoughMoney]", Show());
		Assert.Contains("Fund: 10", Show());
	}

	[Fact]
	public void EachPackIsAskedOfThePageAndUnpaidTheFundStays()
	{
		Do("click ButtonShop", "wait 1");
		// With the page answering unpaid, each pack is asked for once, nothing is added, and the
		// leaderboard still works after Back.
		for (int i = 1; i <= 6; i++)
			Do("click ButtonFund" + i);
		for (int i = 1; i <= 6; i++)
			Assert.Equal(1, Count("page: InAppConsumable " + i));
		Do("click ButtonBack", "wait 1");
		Assert.DoesNotContain("ShopFund: 5000", Show());
		Assert.Contains("TotalFund: 5000", Show());
		Do("click ButtonLB");
		Assert.Equal(1, Count("page: Show_Score"));
	}

	[Fact]
	public void APaidPackAddsItsCoinsHidesTheAdsTextAndSendsTheAchievement()
	{
		Do("click ButtonShop", "wait 1");
		try
		{
			HostPage.PurchaseResult = "true";
			// Pack 2 paid adds 12000 to the 5000 and hides the ads text.
			Do("click ButtonFund2");
		}
		finally
		{
			HostPage.PurchaseResult = "false";
		}
		Assert.Equal(17000, RT_DataHandler.GetTotalFund());
		Assert.Contains("ShopFund: 17000", Show());
		Assert.Contains("TotalFund: 17000", Show());
		Assert.DoesNotContain("RemoveAds: Any pack removes the ads", Show());
		Do("key Escape", "wait 1");
		// By the time Escape has closed the shop, achievement 8 has been sent once.
		Assert.Equal(1, Count("page: Send_Achievement 8"));
		Assert.DoesNotContain("ShopFund: 17000", Show());
	}

	[Fact]
	public void TheShopAtTheTableGoesBackToItOrHome()
	{
		// Back from the shop returns to the table, where betting still works.
		Do("click ButtonPlay", "wait 3", "click ButtonShop", "wait 1", "click ButtonBack", "wait 1", "drag Chip3(Clone) RED", "wait 1");
		Assert.Contains("Bet: 10", Show());
		// Home from the shop goes to the menu with the saved 5000, and the unspun 10 is not
		// charged.
		Do("click ButtonShop", "wait 1", "click ButtonHome", "wait 2");
		Assert.Contains("TotalFund: 5000", Show());
		Assert.Null(GameObject.Find("GamePlayScreen"));
		Do("wait 1", "key Escape");
		Assert.True(Player.HasQuit);
	}

	[Fact]
	public void BothTableButtonsComeBackAfterTheShop()
	{
		// After a visit to the shop the table buttons still work: choosing 3 after 1 is saved.
		Do("click ButtonTableSelection1", "wait 1", "click ButtonShop", "wait 1", "click ButtonBack", "wait 1", "click ButtonTableSelection3", "wait 1");
		Assert.Equal(3, RT_DataHandler.GetMainTableSelectionBtnValue());
	}
}
