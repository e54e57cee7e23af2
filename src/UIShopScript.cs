/*
 * Drives a Unity shop screen where the player buys and equips guns, buys ammo packs, upgrades
 * three power-ups and watches rewarded video ads for coins. Every purchase follows one path: a
 * handler calls ShowBuyPanel, which stores the price, display name and a selector number in
 * fields. The confirm button's BuyButton then switches on that number (1-4 guns, 11-14 ammo, 21-23
 * upgrades) and spends coins through CurrencyManager. Ownership, the equipped gun, ammo counts and
 * upgrade levels live in PlayerPrefs and are saved right after each change. CheckButtons and
 * CheckPowerUpLevels re-read those keys to redraw the labels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class UIShopScript : MonoBehaviour {

	public GameObject PowerUpPanel;
	public GameObject MainPanel;
	public GameObject BuyPanel;
	public GameObject GetMoreCoinsPanel;

	public bool weaponsPanelActive = true;
	public bool powerUpPanelActive;

	public GameObject copGunButton;
	public GameObject dEagleButton;
	public GameObject coltButton;
	public GameObject sawnOffButton;
	public GameObject spasButton;

	public Text BuyPanelTitleText;
	public Text CopGunButtonText;
	public Text dEagleButtonText;
	public Text coltButtonText;
	public Text sawnOffButtonText;
	public Text spasButtonText;

	public Text ammoCountText;

	public Text GetMoreCoinsTitleText;

	public Text vacuumText;
	public Text hourGlassText;
	public Text multiplierText;
	public Text vacuumPriceText;
	public Text hourGlassPriceText;
	public Text multiplierPriceText;

	public Text dEagleText;
	public Text coltText;
	public Text sawnOffText;
	public Text spasText;
	public Text coinsText;


	/// <summary>
	/// Fixed gun prices. Start writes them into the price labels, and BuyButton compares the
	/// player's coins against them.
	/// </summary>
	private int dEaglePrice = 500;
	private int coltPrice = 1500;
	private int sawnoffPrice = 3000;
	private int spasPrice = 6600;
	
	/// <summary>
	/// The pending purchase set by ShowBuyPanel and read by BuyButton and RefreshAmmoCount. Until
	/// the first ShowBuyPanel call _gunNumber is 0, so both methods fall to their default branches.
	/// </summary>
	private int _tempPrice;
	private int _gunNumber;
	private string _gunName;

	private int tempAmmoCount;

	/// <summary>
	/// Base cost per upgrade level: the next price of a power-up is its current level times this
	/// value, e.g. multiplier level 3 costs 3 * 200 = 600 coins.
	/// </summary>
	private float vacuumPrice = 200;
	private float hourGlassPrice = 150;
	private float multiplierPrice = 200;

	/// <summary>
	/// Cached copies of the saved levels, stored under PlayerPrefs float keys. CheckPowerUpLevels
	/// reloads them, and BuyButton increments them before saving.
	/// </summary>
	private float _vacuumLevel;
	private float _hourGlassLevel;
	private float _multipliterLevel;
	private int _tempUpgradePrice;

	// ammo shop
	private int dEagleAmmoPrice = 30;
	/// <summary>
	/// Coins per ammo pack. The number of rounds per pack is set in BuyButton: 15, 6, 6 and 8.
	/// </summary>
	private int coltAmmoPrice = 40;
	private int sawnOffAmmoPrice = 50;
	private int spasAmmoPrice = 60;

	/// <summary>
	/// In-memory ammo counts loaded from PlayerPrefs by CheckButtons. BuyButton adds to these and
	/// writes them back, so they must be loaded before a purchase; ShowBuyPanel's call to
	/// CheckButtons does that.
	/// </summary>
	private int desertEagleOwnedAmmo;
	private int coltAmmoOwned;
	private int sawnOffAmmoOwned;
	private int spasAmmoOwned;

	private int ammoToAdd;

	private MenuSounds soundScript;
	

	// Use this for initialization
	void Start () {
	
		// The sound component is looked up first because ShowWeaponsPanel, called at the end of
		// Start, plays a sound through it.
		soundScript = GameObject.Find("sounds").GetComponent<MenuSounds>();

		dEagleText.text = dEaglePrice.ToString();
		coltText.text = coltPrice.ToString();
		sawnOffText.text = sawnoffPrice.ToString();
		spasText.text = spasPrice.ToString();

		VunglePlugin.VungleInit("YOUR_VUNGLE_APP_ID",this.gameObject); 

		PowerUpPanel.SetActive(false);
		CheckButtons();
		BuyPanel.SetActive(false);
		CheckPowerUpLevels();
		RefreshAmmoCount();
		ShowWeaponsPanel();

		// When the ShopGetMoreCoinsOpen flag is 1, it is reset to 0 and the coins panel opens, so
		// the panel appears on this entry only.
		if(PlayerPrefs.GetInt("ShopGetMoreCoinsOpen") == 1){
			PlayerPrefs.SetInt("ShopGetMoreCoinsOpen",0);
			ShowGetMoreCoinsPanel("stuff");
		}
	}

	/// <summary>
	/// Opens the not-enough-coins panel with the item name in its title. BuyButton passes the
	/// pending item's name here.
	/// </summary>
	public void ShowGetMoreCoinsPanel(string wepName){

		soundScript.PlayCoinsPanelSound();
		GetMoreCoinsPanel .SetActive(true);
		GetMoreCoinsTitleText.text = "You don't have enough coins to buy " + wepName;
	}

	public void CloseGetMoreCoinsPanel(){
		GetMoreCoinsPanel.SetActive(false);
		CheckButtons();
		RefreshAmmoCount();
	}

	public void CancelBuyPanel(){
		soundScript.PlayNavigationSound();
		BuyPanel.SetActive(false);
		CheckButtons();
		RefreshAmmoCount();
	}
	
	public void ShowWeaponsPanel(){

		soundScript.PlayNavigationSound();
		PowerUpPanel.SetActive(false);
		MainPanel.SetActive(true);
		weaponsPanelActive = true;
		powerUpPanelActive = false;
		CheckButtons();
		RefreshAmmoCount();

	}

	/// <summary>
	/// Switches tabs only when the power-up tab isn't already open, and reloads the levels so the
	/// upgrade prices are current. The navigation sound plays either way.
	/// </summary>
	public void ShowPowerUpsPanel(){
		soundScript.PlayNavigationSound();
		if(!powerUpPanelActive){
			PowerUpPanel.SetActive(true);
			MainPanel.SetActive(false);
			powerUpPanelActive = true;
			weaponsPanelActive = false;
			CheckPowerUpLevels();
		}

	}

	public void ShowInfoPanel(string message){
		soundScript.PlayNavigationSound();
	}
	
	/// <summary>
	/// Every gun, ammo and upgrade purchase enters here to record the pending item for BuyButton
	/// and open the confirm panel. Example: BuyColt passes 1500, "Colt", 2, and the title reads
	/// "BuyColt for 1500 coins?".
	/// </summary>
	public void ShowBuyPanel(int price, string name, int gunNumber){

		soundScript.PlayNavigationSound();
		_gunName = name;
		_tempPrice = price;
		_gunNumber = gunNumber;
		BuyPanel.SetActive(true);
		BuyPanelTitleText.text = "Buy" + name + " for " + price + " coins?";
		RefreshAmmoCount();
		CheckButtons();

	}


	public void RefreshAmmoCount(){

			// Picks the text from the pending selector: guns 1-4 get a description and ammo 11-14
			// shows the saved round count. Any other value, such as an upgrade 21-23 or 0 before
			// any selection, leaves the text as it was.
			switch(_gunNumber){


			case 1:
			ammoCountText.text = "Desert Eagle has low power medium range";
			break;
			case 2:
			ammoCountText.text = "Colt python has high power, short range";
			break;
			case 3:
			ammoCountText.text = "Sawn off Shotgun has High power, limited ammo";
			break;
			case 4:
			ammoCountText.text = "SPAS12 The ultimate zombie killer";
			break;
			case 11:
			tempAmmoCount = PlayerPrefs.GetInt("dEagleOwnedAmmo");
			ammoCountText.text = "You own " + tempAmmoCount;
			break;
			case 12:
			tempAmmoCount = PlayerPrefs.GetInt("coltOwnedAmmo");
			ammoCountText.text = "You own " + tempAmmoCount;
			break;
			case 13:
			tempAmmoCount = PlayerPrefs.GetInt("sawnOffOwnedAmmo");
			ammoCountText.text = "You own " + tempAmmoCount;
			break;
			case 14:
			tempAmmoCount = PlayerPrefs.GetInt("spasOwnedAmmo");
			ammoCountText.text = "You own " + tempAmmoCount;
			break;
		default:
			break;

			}
	}

	public void BuyCopGun(){
		// The cop gun has no purchase path here. It is only equipped, and only when its bought
		// flag is set and another gun is currently equipped.
		if(PlayerPrefs.GetInt("copGunBought") >= 1 && PlayerPrefs.GetInt("EquippedGun") != 0){
			PlayerPrefs.SetInt("EquippedGun",0);
			PlayerPrefs.Save ();
			CheckButtons();
		}
	}

	public void BuyDEagle(){

		// An unowned gun opens the confirm panel, and the purchase itself happens later in
		// BuyButton, so the equip check below does not fire on that same click. A gun that is
		// owned but not equipped is stored as EquippedGun 1 and saved at once.
		if(PlayerPrefs.GetInt("dEagleBought") != 1){
			ShowBuyPanel(dEaglePrice, "Desert Eagle", 1);
		}
		if(PlayerPrefs.GetInt("dEagleBought") >= 1 && PlayerPrefs.GetInt("EquippedGun") != 1){
			PlayerPrefs.SetInt("EquippedGun",1);
			PlayerPrefs.Save ();
			CheckButtons();
		}	
	}

	public void BuyColt(){

		if(PlayerPrefs.GetInt("coltBought") != 1){
			ShowBuyPanel(coltPrice, "Colt", 2);
		}

		if(PlayerPrefs.GetInt("coltBought") >= 1 && PlayerPrefs.GetInt("EquippedGun") != 2){
			PlayerPrefs.SetInt("EquippedGun",2);
			PlayerPrefs.Save ();
			CheckButtons();
		}	
	}

	public void BuySawnOff(){

		if(PlayerPrefs.GetInt("sawnOffBought") != 1){
			ShowBuyPanel(sawnoffPrice, "Sawn Off", 3);
		}

		if(PlayerPrefs.GetInt("sawnOffBought") >= 1 && PlayerPrefs.GetInt("EquippedGun") != 3){
			PlayerPrefs.SetInt("EquippedGun",3);
			PlayerPrefs.Save ();
			CheckButtons();
		}	
	}

	public void BuySPAS(){

		if(PlayerPrefs.GetInt("spasBought") != 1){
			ShowBuyPanel(spasPrice, "SPAS 12", 4);
		}

		if(PlayerPrefs.GetInt("spasBought") >= 1 && PlayerPrefs.GetInt("EquippedGun") != 4){
			PlayerPrefs.SetInt("EquippedGun",4);
			PlayerPrefs.Save ();
			CheckButtons();
		}	
	}

	/// <summary>
	/// Ammo handlers only open the confirm panel, passing the per-pack price and a selector 11-14
	/// that BuyButton and RefreshAmmoCount use.
	/// </summary>
	public void BuyDEagleAmmo(){
		ShowBuyPanel(dEagleAmmoPrice,"Desert Eagle Ammo", 11);
	}
	public void BuyColtAmmo(){
		ShowBuyPanel(coltAmmoPrice,"Colt Ammo", 12);
	}
	public void BuySawnOffAmo(){
		ShowBuyPanel(sawnOffAmmoPrice,"Sawn Off Ammo", 13);
	}
	public void BuySPASAmmo(){
		ShowBuyPanel(spasAmmoPrice,"SPAS Ammo", 14);
	}

	public void GetTheFuckOutOfHere(){
		soundScript.PlayCoinsPanelSound();
		// Leaves the shop by loading scene index 0.
		Application.LoadLevel(0);
	}

	
	public void CheckButtons(){
		
		// Marks every bought gun "Equip" first, then the equipped pass overwrites the label of the
		// gun in EquippedGun. Reversing the order would turn that label back to "Equip". A missing
		// EquippedGun key reads as 0, so the cop gun shows as equipped by default.
		if(PlayerPrefs.GetInt("copGunBought") >= 1){
			CopGunButtonText.text = "Equip";
			
		}
		
		if(PlayerPrefs.GetInt("dEagleBought") >= 1){
			dEagleButtonText.text = "Equip";
		}
		if(PlayerPrefs.GetInt("coltBought") >= 1){
			coltButtonText.text = "Equip";
		}
		if(PlayerPrefs.GetInt("sawnOffBought") >= 1){
			sawnOffButtonText.text = "Equip";
		}
		if(PlayerPrefs.GetInt("spasBought") >= 1){
			spasButtonText.text = "Equip";
		}
		
		// check which gun equipped
		
		if(PlayerPrefs.GetInt("EquippedGun") == 0){
			CopGunButtonText.text = "Equiupped";
		}
		if(PlayerPrefs.GetInt("EquippedGun") == 1){
			dEagleButtonText.text = "Equiupped";
		}
		if(PlayerPrefs.GetInt("EquippedGun") == 2){
			coltButtonText.text = "Equiupped";
		}
		if(PlayerPrefs.GetInt("EquippedGun") == 3){
			sawnOffButtonText.text = "Equiupped";
		}
		if(PlayerPrefs.GetInt("EquippedGun") == 4){
			spasButtonText.text = "Equiupped";
		}
		
		// The coin label is redrawn here, which is why each purchase path calls CheckButtons after
		// spending.
		coinsText.text = CurrencyManager.coins.ToString();

		// ammo available to buy
		desertEagleOwnedAmmo = PlayerPrefs.GetInt("dEagleOwnedAmmo");
		// Reloads the ammo fields that BuyButton increments, keeping them in step with the saved
		// counts.
		coltAmmoOwned = PlayerPrefs.GetInt("coltOwnedAmmo");
		sawnOffAmmoOwned = PlayerPrefs.GetInt("sawnOffOwnedAmmo");
		spasAmmoOwned = PlayerPrefs.GetInt("spasOwnedAmmo");


	}

	public void BuyButton(){

			// make sure what you are buying
			switch(_gunNumber){

			// dEagle
			case 1:
				// Gun cases compare coins with the fixed price but spend _tempPrice, which
				// ShowBuyPanel set to that same price. On success the bought flag is saved, the
				// achievement is reported with its result ignored, and the panel closes. Otherwise
				// the coins panel opens.
				if(CurrencyManager.coins >= dEaglePrice){
					soundScript.PlayLockAndLoad();

					CurrencyManager.SpendCoins(_tempPrice);
					PlayerPrefs.SetInt("dEagleBought",1);
					PlayerPrefs.Save();
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1", 100.0, (bool success) => {
					});
					BuyPanel.SetActive(false);
					CheckButtons();
				}else{
					ShowGetMoreCoinsPanel(_gunName);					
				}
				break;
			case 2:
				if(CurrencyManager.coins >= coltPrice){
					soundScript.PlayLockAndLoad();

					CurrencyManager.SpendCoins(_tempPrice);
					PlayerPrefs.SetInt("coltBought",1);
					PlayerPrefs.Save();
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 100.0, (bool success) => {
					});
					BuyPanel.SetActive(false);
					CheckButtons();
				}else{
					ShowGetMoreCoinsPanel(_gunName);					
				}
				break;
			case 3:
				if(CurrencyManager.coins >= sawnoffPrice){
					soundScript.PlayLockAndLoad();

					CurrencyManager.SpendCoins(_tempPrice);
					PlayerPrefs.SetInt("sawnOffBought",1);
					PlayerPrefs.Save();
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3", 100.0, (bool success) => {
					});
					BuyPanel.SetActive(false);
					CheckButtons();
				}else{
					ShowGetMoreCoinsPanel(_gunName);					
				}
				break;
			case 4:
				if(CurrencyManager.coins >= spasPrice){
					soundScript.PlayLockAndLoad();

					CurrencyManager.SpendCoins(_tempPrice);
					PlayerPrefs.SetInt("spasBought",1);
					PlayerPrefs.Save();
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_4", 100.0, (bool success) => {
					});
					BuyPanel.SetActive(false);
					CheckButtons();
				}else{
					ShowGetMoreCoinsPanel(_gunName);					
				}
				break;

			

			case 11: // desert eagle ammo
				// Ammo cases leave the buy panel open, so packs can be bought again and again.
				// Each adds a fixed pack, e.g. 30 coins for 15 Desert Eagle rounds, then saves and
				// redraws the count.
				if(CurrencyManager.coins >= dEagleAmmoPrice){
					soundScript.PlayReload();
					
					CurrencyManager.SpendCoins(dEagleAmmoPrice);
					ammoToAdd = 15;
					desertEagleOwnedAmmo += ammoToAdd;

					PlayerPrefs.SetInt("dEagleOwnedAmmo",desertEagleOwnedAmmo);
					PlayerPrefs.Save();
					RefreshAmmoCount();
					CheckButtons();
				}else{
					ShowGetMoreCoinsPanel(_gunName);					
				}
				break;
			case 12:
				if(CurrencyManager.coins >= coltAmmoPrice){
					soundScript.PlayReload();
					
					CurrencyManager.SpendCoins(coltAmmoPrice);
					ammoToAdd = 6;
					coltAmmoOwned += ammoToAdd;
					PlayerPrefs.SetInt("coltOwnedAmmo",coltAmmoOwned);
					PlayerPrefs.Save();
					RefreshAmmoCount();
					CheckButtons();
				}else{
					ShowGetMoreCoinsPanel(_gunName);					
				}
				break;
			case 13:
				if(CurrencyManager.coins >= sawnOffAmmoPrice){
					soundScript.PlayReload();
					
					CurrencyManager.SpendCoins(sawnOffAmmoPrice);
					ammoToAdd = 6;
					sawnOffAmmoOwned += ammoToAdd;
					PlayerPrefs.SetInt("sawnOffOwnedAmmo",sawnOffAmmoOwned);
					PlayerPrefs.Save();
					RefreshAmmoCount();
					CheckButtons();
				}else{
					ShowGetMoreCoinsPanel(_gunName);					
				}
				break;
			case 14:
				if(CurrencyManager.coins >= spasAmmoPrice){
					soundScript.PlayReload();
					
					CurrencyManager.SpendCoins(spasAmmoPrice);
					ammoToAdd = 8;
					spasAmmoOwned += ammoToAdd;
					PlayerPrefs.SetInt("spasOwnedAmmo",spasAmmoOwned);
					PlayerPrefs.Save();
					CheckButtons();
					RefreshAmmoCount();
				}else{
					ShowGetMoreCoinsPanel(_gunName);					
				}
				break;


			case 21: // vacuum upgrade
				// Upgrades check and spend _tempPrice, which upgradeVacuum set to level times base
				// price. Example: vacuum level 2 costs 2 * 200 = 400 coins; after the purchase the
				// level is 3 and the next shown price is 600. At level 0 the price is 0 and the
				// check passes.
				if(CurrencyManager.coins >= _tempPrice){
					
					_tempUpgradePrice = _tempPrice;
					CurrencyManager.SpendCoins(_tempUpgradePrice);


					_vacuumLevel = _vacuumLevel + 1;
					

					PlayerPrefs.SetFloat("vacuumLevel",_vacuumLevel);
					PlayerPrefs.Save();
					CheckPowerUpLevels();
					BuyPanel.SetActive(false);
					CheckButtons();

				}else{
					ShowGetMoreCoinsPanel(_gunName);
					CheckPowerUpLevels();
					
				}
				break;
			case 22: // Hourglass upgrade
				if(CurrencyManager.coins >= _tempPrice){

					_tempUpgradePrice = _tempPrice;
					CurrencyManager.SpendCoins(_tempUpgradePrice);


					_hourGlassLevel = _hourGlassLevel + 1;
					

					PlayerPrefs.SetFloat("HourGlassLevel",_hourGlassLevel);
					PlayerPrefs.Save();
					CheckPowerUpLevels();
					BuyPanel.SetActive(false);
					CheckButtons();

				}else{
					ShowGetMoreCoinsPanel(_gunName);
					CheckPowerUpLevels();
					
				}
				break;
			case 23: // multiplier upgrade
				if(CurrencyManager.coins >= _tempPrice){

					_tempUpgradePrice = _tempPrice;
					CurrencyManager.SpendCoins(_tempUpgradePrice);


					_multipliterLevel = _multipliterLevel + 1;
					

					PlayerPrefs.SetFloat("MultiplierLevel",_multipliterLevel);
					PlayerPrefs.Save();
					CheckPowerUpLevels();
					BuyPanel.SetActive(false);
					CheckButtons();

				}else{
					ShowGetMoreCoinsPanel(_gunName);
					CheckPowerUpLevels();
					
				}

				break;



			// Any other selector, such as 0 before any selection, only refreshes the labels.
			default:
				CheckPowerUpLevels();
				RefreshAmmoCount();
				break;
			
			
			}

	}


	// video button listener
	public void GetMoreCoins(){
		// Plays a rewarded video if one is loaded, otherwise shows a toast.
		if (VunglePlugin.isAdAvailable())  {
						VunglePlugin.VungleShow();
				} else {
						VunglePlugin.Toast ("Ad unavailable. Please check your internet connection and try again.");
				}
	}


	/// <summary>
	/// Grants 100 coins, reports an achievement with its result ignored, and redraws the coin label
	/// through CheckButtons.
	/// </summary>
	private void OnVungleEnd(){
		
		CurrencyManager.AddCoins(100);
		VunglePlugin.Toast ("Added 100 mcoins");
		Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5", 100.0, (bool success) => {
		});
		CheckButtons ();
	}



	public void CheckPowerUpLevels(){

		// Missing float keys read as 0, so a fresh install shows level 0 and prices of 0 coins.
		_vacuumLevel = PlayerPrefs.GetFloat("vacuumLevel");
		_hourGlassLevel = PlayerPrefs.GetFloat("HourGlassLevel");
		_multipliterLevel = PlayerPrefs.GetFloat("MultiplierLevel");

		vacuumText.text = "Coin Vacuum Level " + _vacuumLevel.ToString();
		hourGlassText.text = "Slow Motion Level " + _hourGlassLevel.ToString();
		multiplierText.text = "Coin multiplier level " + _multipliterLevel.ToString();

		// The price text is level times base price, matching what the upgrade handlers charge,
		// e.g. hourglass level 2 shows 2 * 150 = 300 coins.
		vacuumPriceText.text =(_vacuumLevel * vacuumPrice).ToString() + " coins";
		multiplierPriceText.text = (_multipliterLevel * multiplierPrice).ToString() + " coins";
		hourGlassPriceText.text = ( _hourGlassLevel * hourGlassPrice).ToString() + " coins";

	}
	
	public void upgradeVacuum(){

		// The float product is cast to int for ShowBuyPanel. The level comes from the last
		// CheckPowerUpLevels or BuyButton update, so the charge matches the label on screen.
		_tempUpgradePrice = (int)(vacuumPrice * _vacuumLevel);
		ShowBuyPanel(_tempUpgradePrice,"Coin Vacuum", 21);
	}
	
	public void upgradeSlowTime(){
		
		_tempUpgradePrice = (int)(hourGlassPrice * _hourGlassLevel);
		ShowBuyPanel(_tempUpgradePrice,"Slow Time", 22);
	}

	public void upgradeMultiplier(){
		
		_tempUpgradePrice = (int)(multiplierPrice * _multipliterLevel);
		ShowBuyPanel(_tempUpgradePrice,"Coin Multiplier", 23);
	}
}
