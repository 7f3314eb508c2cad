/*
 * Opens the store from the main menu on a fresh prefs file and checks spending: upgrades and guns
 * cost cash or coins, and a purchase that can't be afforded opens the coin-buy panel instead.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
	static string Text(string name) { return Game.Find<TextMesh>(name).text; }

	[Fact]
	public void UpgradesCostCashOrCoinsAndTheReloadStopsAtItsFastest()
	{
		Game.Start();
		// The first health upgrade leaves 1300 cash and raises the next cost to 1400, so the
		// second click can't be paid and opens the panel with cash selected.
		Game.Run("send MainMenu OnStoreButtonPressed", "click HealthUpgrade");
		Assert.Equal("1300", Text("PlayerCash"));
		Assert.Equal("2", Text("HealthLvl"));
		Assert.Equal("1400", Text("HealthUpgradeCost"));
		Game.Run("click HealthUpgrade");
		Assert.NotNull(Game.Find("CoinBuyPanel"));
		Assert.True(Constants.CashSelected);
		Assert.Equal(110, PreferenceManager.getPlayeHealth());

		// Shield upgrades cost coins: after one, 89 coins remain against a cost of 13; taking 80
		// leaves 9, so the next click opens the panel with coins selected.
		Game.Run("click ShieldUpgrade");
		Assert.Equal("89", Text("PlayerCoins"));
		Assert.Equal("1", Text("ShieldLvl"));
		Assert.Equal("13", Text("ShieldUpgradeCost"));
		PreferenceManager.decrementPlayerCoins(80);
		Game.Run("click ShieldUpgrade");
		Assert.False(Constants.CashSelected);
		Assert.Equal(1, PreferenceManager.getInvisiabilityLevel());

		// Gun upgrades cost 100, 167 and 234, 501 in all, so 1300 cash drops to 799; the third
		// reaches the fastest reload, and later clicks, even after reopening, charge nothing.
		foreach (string price in new[] { "100", "167", "234" })
		{
			Assert.Equal(price, Text("GunUpgradeCost"));
			Assert.Null(Game.Find("fullyUpgradedGO"));
			Game.Run("click UpgradeGun");
		}
		Assert.Equal(STATCONSTANTS.GunMinReloadTime[0], PreferenceManager.getAirGunReloadTime1());
		Assert.Equal("799", Text("PlayerCash"));
		Assert.NotNull(Game.Find("fullyUpgradedGO"));
		Assert.Null(Game.Find("GunUpgradePanel"));
		Game.Run("click Back", "send MainMenu OnStoreButtonPressed");
		Assert.NotNull(Game.Find("fullyUpgradedGO"));
		Game.Run("click UpgradeGun");
		Assert.Equal(799, PreferenceManager.getPlayerCash());
	}

	[Fact]
	public void GunsAreBrowsedBoughtAndSelected()
	{
		Game.Start();
		Game.Run("send MainMenu OnStoreButtonPressed");
		Assert.Null(Game.Find("GunLeft"));
		Game.Run("click GunRight");
		Assert.NotNull(Game.Find("GunModel2"));
		Assert.Null(Game.Find("GunModel1"));
		Assert.Equal(STATCONSTANTS.gunNames[1], Text("GunTitle"));
		// Gun 2 costs 60 coins and can't be selected while locked; buying it leaves 40 coins, too
		// few for gun 3.
		Assert.Equal("60", Text("GunPrice"));
		Assert.NotNull(Game.Find("lockSprite"));
		Game.Run("click Select");
		Assert.Equal(1, PreferenceManager.getSelectedGun());

		Game.Run("click BuyGun");
		Assert.True(PreferenceManager.getIsGunUnLocked(2));
		Assert.Equal("40", Text("PlayerCoins"));
		Assert.Null(Game.Find("lockSprite"));
		Game.Run("click Select");
		Assert.Equal(2, PreferenceManager.getSelectedGun());
		Assert.NotNull(Game.Find("selectedSprite"));

		Game.Run("click GunRight", "click BuyGun");
		Assert.False(PreferenceManager.getIsGunUnLocked(3));
		Assert.NotNull(Game.Find("CoinBuyPanel"));
		Assert.False(Constants.CashSelected);
		Game.Run("click GunRight", "click GunRight");
		Assert.NotNull(Game.Find("GunModel5"));
		Assert.Null(Game.Find("GunRight"));
		Game.Run("click GunLeft");
		Assert.NotNull(Game.Find("GunRight"));

		Game.Run("click Back");
		Assert.Equal("Menus", Application.loadedLevelName);
		Assert.Null(Game.Find("Store"));
		Game.Run("send MainMenu OnStoreButtonPressed", "click Play");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
	}
}
