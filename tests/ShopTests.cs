/*
 * Exercises the shop scene through simulated clicks and checks saved PlayerPrefs, label texts,
 * button states and audio clips. OpenShop saves a balance, builds the shop and opens it. Purchases
 * compare prices against a balance the shop caches but charge the saved value. Outfits are saved
 * as Select when owned and Selected when equipped, and SelectedOutfits reads that back.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Duration text for a booster at its first level; the rocket row uses the same wording.
	/// </summary>
	const string FirstLevelShield = "increase the duration \n of  powerup from \n10 to 15 sec";

	mainController OpenShop(float coins)
	{
		PlayerPrefs.SetFloat(Constants.currencyKey, coins);
		mainController shop = Scenes.Shop();
		Frames(1);
		// Click reports whether the button accepted the click, so this also proves the shop button
		// was live.
		Assert.True(Scenes.Click("mainShopButton"));
		return shop;
	}

	static string[] SelectedOutfits()
	{
		// Lists the outfits saved as Selected; the tests expect exactly one.
		return new[] { "JanBlue", "JanGreen", "MurdBlue", "MurdRed" }.Where(o => PlayerPrefs.GetString(o) == "Selected").ToArray();
	}

	[Fact]
	public void ShopOpensWithTheSavedState()
	{
		PlayerPrefs.SetFloat(Constants.currencyKey, 1234.7f);
		PlayerPrefs.SetInt("powerLevel1", 2);
		PlayerPrefs.SetInt("powerLevel0", 3);
		PlayerPrefs.SetInt("powerLevelMax0", 1);
		Scenes.Shop();
		Frames(1);
		Assert.Equal(42, LeanTween.LISTENERS_MAX);
		Assert.Equal(6, LeanTween.EVENTS_MAX);
		// The saved 1234.7 shows as 1234, cut rather than rounded.
		Assert.Equal("1234", Text("totalCoinsText"));
		Assert.Equal("1234", Text("currentCurr1"));
		Assert.Equal("1234", Text("currentCurr2"));
		// powerLevel1 maps to shield, powerLevel0 to magnet and powerLevel3 to the fly, or rocket,
		// row; a set max flag shows Max Limit Reached. and a price of 0.
		Assert.Equal("increase the duration \n of  powerup from \n20 to 25 sec", Text("shieldQuantity"));
		Assert.Equal("1000", Text("shieldTotPrice"));
		Assert.Equal(FirstLevelShield, Text("rocketQuantity"));
		Assert.Equal("650", Text("flyTotPrice"));
		Assert.Equal("Max Limit Reached.", Text("magnetQuantity"));
		Assert.Equal("0", Text("magnetTotPrice"));
		Assert.False(Interactable("magnetBuyBtn"));
		Assert.Equal(new[] { "JanBlue" }, SelectedOutfits());

		Scenes.Click("mainShopButton");
		Frames(20);
		// After opening, a maxed button stays at scale 1 while a buyable one pulses below it.
		Assert.Equal(1f, Scale("magnetBuyBtn"));
		Assert.True(Scale("shieldBuyBtn") < 1f);
		Assert.False(Shown("plusButton1"));
	}

	[Fact]
	public void ShopOpensAndClosesWithAClick()
	{
		mainController shop = OpenShop(0f);
		Assert.True(Shown("menu1") && Shown("menu12Transparency"));
		Assert.False(Shown("ShopFront"));
		Assert.Equal("click", shop.shopAudioPlayer.clip.name);
		Assert.True(shop.shopAudioPlayer.isPlaying);

		Assert.True(Scenes.Click("backButton1"));
		Assert.False(Shown("menu1") || Shown("menu12Transparency"));
		Assert.True(Shown("ShopFront"));
	}

	[Fact]
	public void TabsSwitchBetweenBoostersAndOutfits()
	{
		OpenShop(0f);
		Assert.True(Scenes.Click("shirtButton"));
		Assert.True(Shown("menu2"));
		Assert.False(Shown("menu1"));
		Assert.True(Scenes.Click("boosterButton"));
		Assert.True(Shown("menu1"));
		Assert.False(Shown("menu2"));
	}

	[Fact]
	public void BrowsingShowsEachOutfitsPriceImageAndButton()
	{
		OpenShop(0f);
		Scenes.Click("shirtButton");
		Assert.Equal("0", Text("shirtPrice"));
		Assert.True(Shown("Char1BigImageBlue") && Shown("selectedButton"));

		// Choosing the second character hides the first's details and disables its own button; its
		// blue outfit costs 2000 and red 2500, and an unowned outfit shows only the buy button.
		Assert.True(Scenes.Click("Char2Button"));
		Assert.True(Shown("Char2Details") && Shown("Char2BigImageBlue"));
		Assert.False(Shown("Char1Details") || Shown("Char1BigImageBlue"));
		Assert.False(Interactable("Char2Button"));
		Assert.Equal("2000", Text("shirtPrice"));

		Assert.True(Scenes.Click("ShirtMenuRed"));
		Assert.Equal("2500", Text("shirtPrice"));
		Assert.True(Shown("Char2BigImageRed") && Shown("buyButton"));
		Assert.False(Shown("selectedButton") || Shown("selectButton"));
	}

	[Fact]
	public void BoosterUpgradeChargesAndLengthensThePowerUp()
	{
		mainController shop = OpenShop(1000f);
		Assert.True(Scenes.Click("shieldBuyBtn"));
		// The first shield upgrade costs 500: 1000 - 500 leaves 500, the level goes from 0 to 1
		// and the next price is 700.
		Assert.Equal(500f, PlayerPrefs.GetFloat(Constants.currencyKey));
		Assert.Equal(1, PlayerPrefs.GetInt("powerLevel1"));
		Assert.Equal("500", Text("currentCurr1"));
		Assert.Equal("500", Text("totalCoinsText"));
		Assert.Equal("increase the duration \n of  powerup from \n15 to 20 sec", Text("shieldQuantity"));
		Assert.Equal("700", Text("shieldTotPrice"));
		Assert.Equal("purchaseSuccess", shop.shopAudioPlayer.clip.name);
		// Reads the shop's private controller by reflection to see slot 1, the shield, go from 10
		// to 15.
		PowerupsMainControllerCS powerUps = (PowerupsMainControllerCS)typeof(mainController)
			.GetField("powerUpMainCont", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shop);
		Assert.Equal(new float[] { 10f, 15f, 10f, 10f }, powerUps.powerupDurations);
	}

	[Fact]
	public void FourthUpgradeReachesMaxAndStillsTheButton()
	{
		OpenShop(10000f);
		for (int i = 0; i < 4; i++)
		{
			Assert.True(Scenes.Click("flyBuyBtn"));
			Frames(3);
		}
		// The fly prices 650, 850, 1150 and 1550 sum to 4200, leaving 5800; the fourth buy sets
		// the max flag instead of raising the level past 3.
		Assert.Equal(10000f - 650 - 850 - 1150 - 1550, PlayerPrefs.GetFloat(Constants.currencyKey));
		Assert.Equal(3, PlayerPrefs.GetInt("powerLevel3"));
		Assert.Equal(1, PlayerPrefs.GetInt("powerLevelMax3"));
		Assert.Equal("Max Limit Reached.", Text("rocketQuantity"));
		Assert.Equal("0", Text("flyTotPrice"));
		Assert.False(Scenes.Click("flyBuyBtn"));
		// A maxed button rejects clicks and stops pulsing, so its scale holds over 40 frames.
		float still = Scale("flyBuyBtn");
		Frames(40);
		Assert.Equal(still, Scale("flyBuyBtn"));
	}

	[Fact]
	public void UpgradesCheckPricesAgainstTheCachedBalance()
	{
		OpenShop(1200f);
		// The saved balance drops to 400 behind the shop's cached 1200; the 500 shield still
		// passes the cached check and is charged against 400, giving -100.
		PlayerPrefs.SetFloat(Constants.currencyKey, 400f);
		Scenes.Click("shieldBuyBtn");
		Assert.Equal(-100f, PlayerPrefs.GetFloat(Constants.currencyKey));
		Assert.False(Shown("menu3"));

		// The purchase recached the balance as -100.
		PlayerPrefs.SetFloat(Constants.currencyKey, 5000f);
		Scenes.Click("magnetBuyBtn");
		// Against the recached -100, the 600 magnet upgrade falls short by 700 despite 5000 saved.
		Assert.Equal("You need 700 more coins\nPlay again to earn coins.", Text("notEnoughCoinText"));
		Assert.Equal(0, PlayerPrefs.GetInt("powerLevel0"));
	}

	[Fact]
	public void BuyingAnOutfitChargesTheSavedBalanceAndEquipsIt()
	{
		mainController shop = OpenShop(2000f);
		Scenes.Click("shirtButton");
		Scenes.Click("ShirtMenuGreen");
		Assert.True(Scenes.Click("buyButton"));
		// 2000 - 500 left implies a 1500 price for the green outfit; the previously equipped
		// outfit drops back to Select.
		Assert.Equal(500f, PlayerPrefs.GetFloat(Constants.currencyKey));
		Assert.Equal("500", Text("currentCurr2"));
		Assert.Equal(new[] { "JanGreen" }, SelectedOutfits());
		Assert.Equal("Select", PlayerPrefs.GetString("JanBlue"));
		Assert.True(Shown("selectedButton"));
		Assert.Equal("purchaseSuccess", shop.shopAudioPlayer.clip.name);
	}

	[Fact]
	public void SelectingAnOwnedOutfitEquipsIt()
	{
		PlayerPrefs.SetString("MurdBlue", "Select");
		OpenShop(0f);
		Scenes.Click("shirtButton");
		Scenes.Click("Char2Button");
		Assert.True(Shown("selectButton"));
		Assert.True(Scenes.Click("selectButton"));
		Assert.Equal(new[] { "MurdBlue" }, SelectedOutfits());
		Assert.True(Shown("selectedButton"));
	}

	[Fact]
	public void OnlyOneOutfitStaysSelected()
	{
		foreach (string owned in new[] { "JanGreen", "MurdBlue", "MurdRed" })
		{
			PlayerPrefs.SetString(owned, "Select");
		}
		OpenShop(0f);
		Scenes.Click("shirtButton");
		// Each pair is a browse click and the outfit it lands on; selecting must leave only that
		// outfit Selected, including the return to JanBlue.
		foreach (string[] step in new[] { new[] { "Char2Button", "MurdBlue" }, new[] { "ShirtMenuRed", "MurdRed" },
			new[] { "Char1Button", "JanGreen" }, new[] { "ShirtMenuBlue1", "JanBlue" } })
		{
			Assert.True(Scenes.Click(step[0]));
			Assert.True(Scenes.Click("selectButton"));
			Assert.Equal(new[] { step[1] }, SelectedOutfits());
		}
	}

	[Fact]
	public void NotEnoughCoinsShowsTheShortfallUntilCancelled()
	{
		mainController shop = OpenShop(120f);
		Frames(5);
		Assert.True(Scenes.Click("shieldBuyBtn"));
		// The shortfall is the 500 shield price minus the 120 saved: 380.
		Assert.Equal("You need 380 more coins\nPlay again to earn coins.", Text("notEnoughCoinText"));
		Assert.True(Shown("menu3") && Shown("menu3Transparency") && Shown("crossMidButton"));
		Assert.False(Shown("crossButton") || Shown("tickButton"));
		// While the popup is up, the back buttons and outfit tab are disabled and the back
		// button's pulse freezes until the popup closes.
		Assert.False(Interactable("backButton1") || Interactable("backButton2") || Interactable("shirtButton"));
		Assert.Equal("error", shop.shopAudioPlayer.clip.name);
		Assert.False(Scenes.Click("backButton1"));
		float still = Scale("backButton1");
		Frames(10);
		Assert.Equal(still, Scale("backButton1"));

		Assert.True(Scenes.Click("crossMidButton"));
		Assert.False(Shown("menu3") || Shown("menu3Transparency"));
		Assert.True(Interactable("backButton1") && Interactable("backButton2") && Interactable("shirtButton"));
		Frames(10);
		Assert.NotEqual(still, Scale("backButton1"));
	}

	[Fact]
	public void PopupOnTheOutfitTabDisablesTheBoosterTab()
	{
		OpenShop(0f);
		Scenes.Click("shirtButton");
		Scenes.Click("Char2Button");
		Assert.True(Scenes.Click("buyButton"));
		Assert.Equal("You need 2000 more coins\nPlay again to earn coins.", Text("notEnoughCoinText"));
		// On the outfit tab the popup disables the booster tab instead, leaving the current tab
		// live.
		Assert.False(Interactable("boosterButton"));
		Assert.True(Interactable("shirtButton"));
		Scenes.Click("crossMidButton");
		Assert.True(Interactable("boosterButton"));
	}

	[Fact]
	public void OnlineBuildOffersToBuyCoins()
	{
		// The online-purchase flag shows the coin button and turns the popup into a buy-coins
		// question with tick and cross buttons.
		Constants.isOnlinePurchaseEnable = true;
		OpenShop(0f);
		Assert.True(Shown("plusButton1"));
		Scenes.Click("magnetBuyBtn");
		Assert.Equal("You need 600 more coins\nWould you like to buy coins?", Text("notEnoughCoinText"));
		Assert.True(Shown("tickButton") && Shown("crossButton"));
		Assert.False(Shown("crossMidButton"));
		Assert.True(Scenes.Click("crossButton"));
		Assert.False(Shown("menu3"));
	}
}
