/*
 * Buys, equips and upgrades through the three shop scenes, and checks coins, saved ownership flags
 * and on-screen texts. Scene 3 is driven by pressing uGUI button names. Scenes 10 and 11 are
 * tapped by object name or by screen pixel. Open checks whether a panel exists, and Marked checks
 * whether a gun button's Equipped child is drawn.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
	static bool Open(string name)
	{
		return GameObject.Find(name) != null;
	}

	static bool Marked(string gunButton)
	{
		return GameObject.Find(gunButton).transform.FindChild("Equipped").renderer.enabled;
	}

	[Fact]
	public void ShopBuysAGunThenEquipsItAndTheCopGunAgain()
	{
		PlayerPrefs.SetInt("Coins", 600);
		// Buying the Desert Eagle takes 500 of the 600 coins and leaves 100. Pressing the button
		// of an owned gun equips it as gun 1 instead of offering it again.
		Start("load 3", "press BuyDEagle");
		Assert.Equal("BuyDesert Eagle for 500 coins?", Find<Text>("BuyPanelTitleText").text);
		Run("press BuyButton");
		Assert.Equal(100, CurrencyManager.coins);
		Assert.Equal(1, PlayerPrefs.GetInt("dEagleBought"));
		Assert.False(Open("BuyPanel"));
		Run("press BuyDEagle");
		Assert.Equal(1, PlayerPrefs.GetInt("EquippedGun"));
		Assert.Equal("Equiupped", Find<Text>("dEagleButtonText").text);
		Run("press BuyCopGun");
		Assert.Equal(0, PlayerPrefs.GetInt("EquippedGun"));
		Assert.True(Logged("sound: LockAndLoad"));
	}

	[Fact]
	public void ShopWithTooFewCoinsOpensGetMoreCoinsAndTheAdPaysAHundred()
	{
		PlayerPrefs.SetInt("Coins", 100);
		// With 100 coins the Colt purchase fails: nothing is spent, no ownership flag is saved,
		// and the get-more-coins panel opens.
		Start("load 3", "press BuyColt", "press BuyButton");
		Assert.True(Open("GetMoreCoinsPanel"));
		Assert.Equal("You don't have enough coins to buy Colt", Find<Text>("GetMoreCoinsTitleText").text);
		Assert.Equal(100, CurrencyManager.coins);
		Assert.Equal(0, PlayerPrefs.GetInt("coltBought"));
		// The ad ends as soon as it is shown, so its 100-coin reward has already arrived at the
		// next assertion.
		Run("press GetMoreCoins");
		Assert.Equal(200, CurrencyManager.coins);
		Assert.Equal("200", Find<Text>("coinsText").text);
		Run("press CloseGetMoreCoinsPanel", "press GetTheFuckOutOfHere");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ShopSellsAmmoPacksAndUpgradesAtLevelTimesPrice()
	{
		PlayerPrefs.SetInt("Coins", 1000);
		Start("load 3", "press BuySPASAmmo", "press BuyButton");
		Assert.Equal(8, PlayerPrefs.GetInt("spasOwnedAmmo"));
		Assert.Equal("You own 8", Find<Text>("ammoCountText").text);
		// The Spas pack adds 8 rounds and costs 60 coins (1000 down to 940).
		Assert.Equal(940, CurrencyManager.coins);

		PlayerPrefs.SetFloat("vacuumLevel", 3);
		Run("press ShowPowerUpsPanel");
		// At vacuum level 3 the next upgrade costs 600. Buying it leaves 340 and saves level 4.
		// The following upgrade costs more than 340, so nothing is spent and the panel opens.
		Assert.Equal("600 coins", Find<Text>("vacuumPriceText").text);
		Run("press upgradeVacuum", "press BuyButton");
		Assert.Equal(340, CurrencyManager.coins);
		Assert.Equal(4f, PlayerPrefs.GetFloat("vacuumLevel"));
		Assert.Equal("340", Find<Text>("coinsText").text);
		Run("press upgradeVacuum", "press BuyButton");
		Assert.Equal(340, CurrencyManager.coins);
		Assert.True(Open("GetMoreCoinsPanel"));
	}

	[Fact]
	public void OldShopPreviewsCancelsBuysAndMovesTheEquippedMarker()
	{
		PlayerPrefs.SetInt("Coins", 600);
		Start("load 10");
		Assert.True(Marked("copGunShopButton"));
		Run("tap coltPythonShopButton");
		Assert.Equal("750 Gold", Find<GUIText>("WeaponPrice").text);
		Assert.Equal("Damage: 20", Find<GUIText>("Damage").text);
		Assert.True(IsShown("coltPreview"));
		Run("tap cancelbutton");
		Assert.False(IsShown("coltPreview"));
		Assert.Equal("", Find<GUIText>("Range").text);

		// The first tap and buy purchase the gun. Tapping the owned gun again equips it and moves
		// the marker off the cop gun.
		Run("tap dEagleShopButton", "tap buybutton", "tap cancelbutton", "tap dEagleShopButton");
		Assert.Equal(100, CurrencyManager.coins);
		Assert.Equal(1, PlayerPrefs.GetInt("EquippedGun"));
		Assert.True(Marked("dEagleShopButton"));
		Assert.False(Marked("copGunShopButton"));
		Assert.True(Logged("sound: gunCock"));

		Run("tap BuyAmmo");
		Assert.Equal(15, PlayerPrefs.GetInt("dEagleOwnedAmmo"));
		// The ammo costs 30 of the remaining 100 coins.
		Assert.Equal("70 Gold Remaining", Find<GUIText>("goldText").text);
		Run("tap backButton");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void GuiShopTabsBuyEquipAmmoUpgradesAndMenu()
	{
		PlayerPrefs.SetInt("Coins", 700);
		// The same spot buys the gun on the first tap and equips it on the second.
		Start("load 11", "tap 725 180");
		Assert.Equal("Bought!!", Find<GUIText>("Description").text);
		Assert.Equal(200, CurrencyManager.coins);
		Run("tap 725 180");
		Assert.Equal(1, PlayerPrefs.GetInt("EquippedGun"));
		Run("tap 725 120");
		Assert.Equal(0, PlayerPrefs.GetInt("EquippedGun"));
		Run("tap 725 235");
		Assert.Equal("Not enough Cash!!", Find<GUIText>("Description").text);
		Assert.Equal(200, CurrencyManager.coins);

		Run("tap 550 40", "tap 725 110");
		Assert.Equal(15, PlayerPrefs.GetInt("dEagleOwnedAmmo"));
		Assert.Equal(170, CurrencyManager.coins);

		// On the upgrade tab the hourglass goes to level 2 for 150 coins. After coins are reset to
		// 220, the vacuum goes to level 2 for 200.
		Run("tap 650 40", "tap 725 110");
		Assert.Equal(2f, PlayerPrefs.GetFloat("HourGlassLevel"));
		Assert.Equal(20, CurrencyManager.coins);
		PlayerPrefs.SetInt("Coins", 220);
		Run("tap 725 175");
		Assert.Equal(2f, PlayerPrefs.GetFloat("vacuumLevel"));
		Assert.Equal(20, CurrencyManager.coins);
		Run("tap 725 420");
		Assert.Equal(0, Application.loadedLevel);
	}
}
