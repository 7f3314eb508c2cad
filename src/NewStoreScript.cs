/*
 * Runs the store screen: it shows cash and coins, sells health and shield upgrades, and lets the
 * player page through gun models to buy, select and upgrade them. Stored values go through
 * PreferenceManager, and each change is followed by refreshing the affected text, panels and bar.
 * gunMoveCounter is a zero-based index into GunsModelArray, while the PreferenceManager and price
 * calls take a one-based gun id, hence the recurring +1. When a purchase cannot be afforded,
 * CoinBuyPanel opens, with Constants.CashSelected true if cash was short and false if coins were.
 */
using UnityEngine;
using System;

public class NewStoreScript : MonoBehaviour {

	public TextMesh txtPlayerCash;
	public TextMesh txtPlayerCoins;
	public TextMesh txtHealthUpgradeCost;
	public TextMesh txtShieldUpgradeCost;
	public TextMesh txtHealthLvl;
	public TextMesh txtShieldLvl;
	public TextMesh txtGunUpgradeCost;
	public TextMesh txtGunPrice;
	public TextMesh txtGunTitle;

	//sprites
	public GameObject selectedSprite;
	public GameObject lockSprite;
	public GameObject gunUpgradeBarSprite;
	public GameObject GunUpgradePanel;
	public GameObject GunBuyPanel;
	public GameObject GunsModelParent;
	public GameObject[] GunsModelArray;

	//buttons
	public tk2dUIItem btnBack;
	public tk2dUIItem btnGunLeft;
	public tk2dUIItem btnGunRight;
	public tk2dUIItem btnHealthUpgrade;
	public tk2dUIItem btnShieldUpgrade;
	public tk2dUIItem btnUpgradeGun;
	public tk2dUIItem btnBuyGun;
	public tk2dUIItem btnPlay;
	public tk2dUIItem btnSelect;
	public GameObject CoinBuyPanel;

	public GameObject fullyUpgradedGO;

	public AudioSource upgradeSound;

	//gun variables
	int gunMoveCounter = 0;

	// STATIC EVENTS
	public static event Action OnStorePlayPressed;
	public static event Action OnGunUpgraded;
	public static event Action OnShieldUpgraded;


	void Awake ()
	{
	}
	
	void OnEnable()
	{
		Constants.Current_Scene = Constants.Android_Scene.STORE;
		Debug.Log("$$$$$$$$$$$$Constants.Current_Scene" + Constants.Current_Scene);

		GAManager.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store");

		CoinBuyPanel.SetActive(false);		// Reset the Coin Purchase screen as it might be enabled
		updateCashCoin();
		
		Constants.IsFirstTime = true;
		// Panels, fully-upgraded marker, health and shield levels and the reload bar are refreshed
		// for the gun shown when the store last closed.
		checkGunsUnlocked();
		gunFullyUpgraded(gunMoveCounter+1);
		updateHealthShieldText();
		updateReloadProgressBar(gunMoveCounter+1);
		
		// Each += here has a matching -= in OnDisable; without it, re-enabling the store would add
		// the handler again and one click would run it twice.
		btnBack.OnClick += onBackPressed;
		btnGunLeft.OnClick += onGunLeftPressed;
		btnGunRight.OnClick += onGunRightPressed;
		btnHealthUpgrade.OnClick += onHealthUpgradePressed;
		btnShieldUpgrade.OnClick += onShieldUpgradePressed;
		btnUpgradeGun.OnClick += onUpgradeGunPressed;
		btnBuyGun.OnClick += onBuyGunPressed;
		btnSelect.OnClick += onSelectGunPressed;
		
		btnPlay.OnClick += onPlayPressed;
	}
	
	void OnDisable()
	{
		btnBack.OnClick -= onBackPressed;
		btnGunLeft.OnClick -= onGunLeftPressed;
		btnGunRight.OnClick -= onGunRightPressed;
		btnHealthUpgrade.OnClick -= onHealthUpgradePressed;
		btnShieldUpgrade.OnClick -= onShieldUpgradePressed;
		btnUpgradeGun.OnClick -= onUpgradeGunPressed;
		btnBuyGun.OnClick -= onBuyGunPressed;
		btnSelect.OnClick -= onSelectGunPressed;
		
		btnPlay.OnClick -= onPlayPressed;
	}

	void onPlayPressed()
	{
		// The store hides itself before raising OnStorePlayPressed. From the menu it then loads
		// LoadingScene; otherwise it only sets the scene flag to GAMEPLAY and loads nothing.
		gameObject.SetActive(false);
		
		// Dispatch Out All the Events
		if (OnStorePlayPressed != null)
		{
			OnStorePlayPressed();
		}
		
		if(Constants.StoreFromMenu)
		{
			// Enable the Loading Screen and remove the store stuff
			Constants.Current_Scene = Constants.Android_Scene.LOADING;
			Application.LoadLevel( "LoadingScene" );
		}
		else
		{
			Debug.Log("Scene name changed");
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		}
		
	}
	
	// Back button handling - go back to the MENUS
	void onBackPressed()
	{
		gameObject.SetActive(false);
		
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		Application.LoadLevel( "Menus" );
	}

	void onGunLeftPressed()
	{
		// Nothing happens at the first gun. Otherwise the current model is hidden, the previous
		// one shown, and lock, selection, title and upgrade state refreshed; the right arrow is
		// reshown because a step left always leaves a gun to the right.
		if(gunMoveCounter!=0)
		{
			GunsModelArray[gunMoveCounter].SetActive(false);
			gunMoveCounter--;
			GunsModelArray[gunMoveCounter].SetActive(true);
			checkGunsUnlocked();
			txtGunTitle.text = STATCONSTANTS.gunNames[gunMoveCounter];
			
			if(gunMoveCounter==0)
			{
				btnGunLeft.gameObject.SetActive(false);
			}
			
			gunFullyUpgraded(gunMoveCounter+1);
			
			btnGunRight.gameObject.SetActive(true);
		}
	}

	void onGunRightPressed()
	{
		// Mirrors the left arrow: nothing happens at the last index, the right arrow hides on
		// reaching it, and the left arrow is reshown.
		if(gunMoveCounter < (GunsModelArray.Length-1))
		{
			GunsModelArray[gunMoveCounter].SetActive(false);
			gunMoveCounter++;
			GunsModelArray[gunMoveCounter].SetActive(true);
			checkGunsUnlocked();
			txtGunTitle.text = STATCONSTANTS.gunNames[gunMoveCounter];
			
			if(gunMoveCounter==(GunsModelArray.Length-1))
			{
				btnGunRight.gameObject.SetActive(false);
			}
			
			gunFullyUpgraded(gunMoveCounter+1);
			
			btnGunLeft.gameObject.SetActive(true);
		}
	}

	void onHealthUpgradePressed()
	{
		// Health costs cash and rises by 10 per purchase; the cost is read before the upgrade
		// because it grows with current health.
		int cost = getHealthCost();
		
		if(PreferenceManager.getPlayerCash() >= cost)
		{
			GAManager.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Upgrade:Health");
			
			PreferenceManager.UpdatePlayerHealth(10);
			PreferenceManager.decrementPlayerCash(cost);
			updateHealthShieldText();
			updateCashCoin();
			
			Methods.playSound(upgradeSound);
		}
		else
		{
			Constants.CashSelected = true;
			CoinBuyPanel.SetActive(true);
		}
	}

	void onShieldUpgradePressed()
	{
		// Shield upgrades cost coins and raise the invisibility level by 1; OnShieldUpgraded is
		// raised only while getStoreTutorialShown is false.
		int cost = getInvulCost();
		
		if(PreferenceManager.getPlayerCoins() >= cost)
		{
			if(!PreferenceManager.getStoreTutorialShown() && OnShieldUpgraded != null)
			{
				OnShieldUpgraded();
			}
			
			GAManager.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Upgrade:Invulnerability");
			
			PreferenceManager.upgradeInvisiabilityLevel(1);
			PreferenceManager.decrementPlayerCoins(cost);
			updateHealthShieldText();
			updateCashCoin();
			
			Methods.playSound(upgradeSound);
		}
		else{
			Constants.CashSelected = false;
			CoinBuyPanel.SetActive(true);
		}
	}

	void onSelectGunPressed()
	{
		// Only an unlocked gun can be selected; its one-based id is stored and the selected marker
		// shown.
		if(PreferenceManager.getIsGunUnLocked(gunMoveCounter+1))
		{
			PreferenceManager.setSelectedGun(gunMoveCounter+1);
			selectedSprite.SetActive(true);
		}
	}

	void onUpgradeGunPressed()
	{
		// The price is read before upgradeReloadTime changes the reload time, then the bar, next
		// price and fully-upgraded state are refreshed for the new time.
		int cost = getNewGunUpgradePrice(gunMoveCounter+1);
		
		if(PreferenceManager.getPlayerCash() >= cost)
		{
			if(!PreferenceManager.getStoreTutorialShown() && OnGunUpgraded != null)
			{
				OnGunUpgraded();
			}
			
			PreferenceManager.decrementPlayerCash(cost);
			upgradeReloadTime(gunMoveCounter+1);
			
			GAManager.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Upgrade:Gun" + (gunMoveCounter+1).ToString());
			
			updateCashCoin();
			updateReloadProgressBar(gunMoveCounter+1);
			
			gunFullyUpgraded(gunMoveCounter+1);
			
			Methods.playSound(upgradeSound);
		}
		else{
			Constants.CashSelected = true;
			CoinBuyPanel.SetActive(true);
		}
	}

	void onBuyGunPressed()
	{
		// Check if Player has enough coins
		if (PreferenceManager.getPlayerCoins() >= STATCONSTANTS.gunCoinPrice[gunMoveCounter])
		{
			GunBuyPanel.SetActive(false);
			lockSprite.SetActive(false);
			GunUpgradePanel.SetActive(true);
			
			// Unlock the gun
			PreferenceManager.setIsGunUnLocked(gunMoveCounter+1,true);
			PreferenceManager.decrementPlayerCoins(STATCONSTANTS.gunCoinPrice[gunMoveCounter]);
			
			updateCashCoin();
			
			Methods.playSound(upgradeSound);
			// The achievement is requested when guns 2, 3 and 4 are all unlocked; gun 1 is not
			// checked.
			if(PreferenceManager.getIsGunUnLocked(2) && PreferenceManager.getIsGunUnLocked(3) && PreferenceManager.getIsGunUnLocked(4))
			{
				PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID");
			}
			GAManager.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Buy:Gun" + (gunMoveCounter+1).ToString());
		}
		else
		{
			Constants.CashSelected = false;
			CoinBuyPanel.SetActive(true);
		}
	}

	public void updateCashCoin()
	{
		txtPlayerCash.text = PreferenceManager.getPlayerCash().ToString();
		txtPlayerCoins.text = PreferenceManager.getPlayerCoins().ToString();
	}

	public void updateHealthShieldText()
	{
		// Health is stored in points, starting from 100: 100 shows as level 100/10 - 9 = 1, and
		// 120 as level 3.
		txtHealthLvl.text = (PreferenceManager.getPlayeHealth()/10 - 9).ToString();
		txtShieldLvl.text = PreferenceManager.getInvisiabilityLevel().ToString();
		txtHealthUpgradeCost.text = getHealthCost().ToString();
		txtShieldUpgradeCost.text = getInvulCost().ToString();
	}

	public void checkGunsUnlocked()
	{
		// Unlocked guns show the upgrade panel; locked ones show the coin price, lock and buy
		// panel. The selected marker is shown only when this gun's id matches the stored
		// selection.
		if(PreferenceManager.getIsGunUnLocked(gunMoveCounter+1))
		{
			lockSprite.SetActive(false);
			GunBuyPanel.SetActive(false);
			GunUpgradePanel.SetActive(true);
		}
		else
		{
			txtGunPrice.text = STATCONSTANTS.gunCoinPrice[gunMoveCounter].ToString();
			
			lockSprite.SetActive(true);
			GunBuyPanel.SetActive(true);
			GunUpgradePanel.SetActive(false);
		}

		if((gunMoveCounter+1) == PreferenceManager.getSelectedGun())
		{
			selectedSprite.SetActive(true);
		}
		else
		{
			selectedSprite.SetActive(false);
		}
		updateReloadProgressBar(gunMoveCounter+1);
	}

	public int getHealthCost()
	{
		// Adds 700 for every 10 health above 100, using integer division: health 100 costs 700,
		// and health 120 costs 700 + 2*700 = 2100.
		return 700 + ((PreferenceManager.getPlayeHealth() - 100)/10) * 700;
	}

	public int getInvulCost()
	{
		// Coin cost is 11 plus level times a step that grows with level: level 3 costs 11 + 3*2 =
		// 17, level 6 costs 11 + 6*3 = 29, and level 12 costs 11 + 12*4 = 59.
		return 11 + PreferenceManager.getInvisiabilityLevel() * getPowerCoinStep(PreferenceManager.getInvisiabilityLevel());
	}

	int getPowerCoinStep(int powerLevel)
	{
		if(powerLevel >= 12)
		{
			return 4;
		}
		else if(powerLevel >= 6)
		{
			return 3;
		}
		else
		{
			return 2;
		}
	}

	public float getReloadTime(int id)
	{
		// Maps one-based gun ids 1 to 4 onto their stored reload times; any other id gives -1.
		if(id == 1)
		{
			return PreferenceManager.getAirGunReloadTime1();
		}
		else if(id == 2)
		{
			return PreferenceManager.getAirGunReloadTime2();
		}
		else if(id == 3)
		{
			return PreferenceManager.getAirGunReloadTime3();
		}
		else if(id == 4)
		{
			return PreferenceManager.getAirGunReloadTime4();
		}
		else
		{
			return -1f;
		}
	}

	public void upgradeReloadTime(int id)
	{
		// Ids outside 1 to 4 change nothing.
		if(id == 1)
		{
			PreferenceManager.upgradeAirGunReloadTime1();
		}
		else if(id == 2)
		{
			PreferenceManager.upgradeAirGunReloadTime2();
		}
		else if(id == 3)
		{
			PreferenceManager.upgradeAirGunReloadTime3();
		}
		else if(id == 4)
		{
			PreferenceManager.upgradeAirGunReloadTime4();
		}
	}

	public void updateReloadProgressBar(int id)
	{
		float min = STATCONSTANTS.GunMinReloadTime[id-1];
		float max = STATCONSTANTS.GunMaxReloadTime[id-1];
		
		// Width is 0 when the reload time equals GunMaxReloadTime and 1 when it equals
		// GunMinReloadTime. With min 0.5, max 2 and current 1.25, width = 1 - (-0.75 / -1.5) =
		// 0.5.
		float width = 1 - ((min - getReloadTime(id))/(min - max));
		
		gunUpgradeBarSprite.transform.localScale = new Vector3(width,1,1);
		
		Debug.Log("Upgrade price : " + getReloadTime(id));
		
		txtGunUpgradeCost.text = getNewGunUpgradePrice(id).ToString();
	}

	public int getGunUpgradePrice(int id)
	{
		// Base price plus the step times how far the reload time sits below GunMaxReloadTime,
		// truncated toward zero by the int cast.
		return (int)(STATCONSTANTS.GunRateBasePrice[(id-1)] + (STATCONSTANTS.GunMaxReloadTime[(id-1)] - getReloadTime(id)) * STATCONSTANTS.GunRatePriceStep[id-1]);
	}

	public int getNewGunUpgradePrice(int id)
	{
		float maxSpeed = STATCONSTANTS.GunMaxReloadTime[id-1];
		float minSpeed = STATCONSTANTS.GunMinReloadTime[id-1];
		float currValue = getReloadTime(id);
		
		// Scales the Methods.getPercentage result by 100 and by the price step, then Mathf.Ceil
		// rounds any fraction up to the next whole price.
		float percent = (100f) * Methods.getPercentage(minSpeed,maxSpeed,currValue);
		
		float cost = Mathf.Ceil(STATCONSTANTS.GunRateBasePrice[id-1] + percent * STATCONSTANTS.GunRatePriceStep[id-1]);
		return (int) cost;
	}

	void gunFullyUpgraded(int id)
	{
		// Once the reload time reaches GunMinReloadTime, the marker shows and the upgrade panel
		// hides; the else branch only hides the marker and leaves the panel as checkGunsUnlocked
		// set it.
		if(getReloadTime(id) <= STATCONSTANTS.GunMinReloadTime[id-1])
		{
			fullyUpgradedGO.SetActive(true);
			GunUpgradePanel.SetActive(false);
		}
		else
		{
			fullyUpgradedGO.SetActive(false);
		}
	}
	
}
