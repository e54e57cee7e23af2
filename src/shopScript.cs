/*
 * Runs a click-driven weapon shop built from scene objects: each left click casts a ray from the
 * main camera and acts on the name of the transform it hits. Owned weapons are equipped by moving
 * the visible "Equipped" child marker and saving an index from 0 to 4 under the EquippedGun
 * preference. Unowned ones open a preview panel with price, stats and Buy/Cancel buttons, and the
 * weapon buttons' colliders are switched off while it is open. The four *Selected flags carry
 * which weapon the open panel belongs to, from the click that opened it to the later Buy or Cancel
 * click. Ownership, the equipped gun and ammo persist through PlayerPrefs, and coins go through
 * CurrencyManager.
 */
using UnityEngine;

public class shopScript : MonoBehaviour
{
 	/// <summary>
 	/// Reused for every click: ray is rebuilt from the mouse position and hit is filled by
 	/// Physics.Raycast before any name check reads it.
 	/// </summary>
 	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// Scratch value for reading the stored dEagle ammo count, adding to it and writing it back.
	/// </summary>
	private int tempAmmoHolder;
	
	public GameObject BuyButton;
	public GameObject CancelButton;
	
	public GameObject copGunButton;
	public GameObject dEagleButton;
	public GameObject buydEagleButton;
	/// <summary>
	/// Set when a click on an unowned dEagle opens the preview panel. The buybutton and
	/// cancelbutton handlers read it on a later click to know which weapon the panel is for. The
	/// other three *Selected flags work the same way.
	/// </summary>
	public bool dEagleSelected;
	private int dEaglePrice = 500;
	
	
	public GameObject coltButton;
	public GameObject buyColtButton;
	public bool coltSelected;
	private int coltPrice = 750;
	
	public GameObject sawnoffButton;
	public GameObject buySawnOffButton;
	public bool sawnOffSelected;
	private int sawnoffPrice = 1000;
	
	public GameObject spasButton;
	public GameObject buySpasButton;
	public bool spasSelected;
	private int spasPrice = 2000;
	
	/// <summary>
	/// Every element needs an "Equipped" child and a collider. The equip code hides each one's
	/// marker, and the panel code switches each collider off and back on.
	/// </summary>
	public GameObject[] WeaponButtons;
	
	private shopSoundScript ShopSoundScript;
	public GUIText goldText;
	
	public GUIText WeaponPrice;
	public GUIText Range;
	public GUIText Damage;
	public GUIText ReloadTime;
	public GUIText Capacity;
	
	/// <summary>
	/// Coins charged per BuyAmmo click, which adds 15 dEagle rounds.
	/// </summary>
	private int ammoPrice = 30;
	
	
	
	public void Awake()
	{
		// Looks up the sound player by object name, so the scene must contain ShopSoundManager
		// with a shopSoundScript component.
		ShopSoundScript = GameObject.Find("ShopSoundManager").GetComponent<shopSoundScript>();
		// Written on every load so the starting gun always counts as owned. Start, which Unity
		// runs after Awake, then shows its Equip marker.
		PlayerPrefs.SetInt("copGunBought", 1);
		PlayerPrefs.Save();
		// The sawn-off preview starts hidden; the click handler shows it when that panel opens.
		buySawnOffButton.renderer.enabled = false;
		// The panel stays hidden until an unowned weapon is clicked. Turning the colliders off as
		// well keeps the raycast from hitting invisible buttons.
		CancelButton.renderer.enabled = false; //Hide the cancel button
		CancelButton.collider.enabled = false; // Disable the collider
		
		
		BuyButton.renderer.enabled = false; //Hide the buy button
		BuyButton.collider.enabled = false; // Disable the collider
	}
	/// <summary>
	/// Restores the marker state from PlayerPrefs. An Equip child is shown for each weapon whose
	/// bought key is 1 or more, and a key that was never written reads as 0, so unowned weapons
	/// stay without one.
	/// </summary>
	public void Start () 
	{
		if(PlayerPrefs.GetInt("copGunBought") >=1)
		{
			Transform button = copGunButton.transform.FindChild("Equip");
			button.renderer.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("dEagleBought") >=1) //Only if we have bought it!
		{
			Transform button = dEagleButton.transform.FindChild("Equip");
			button.renderer.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("coltBought") >=1) 
		{
			Transform button = coltButton.transform.FindChild("Equip");
			button.renderer.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("sawnOffBought") >=1)
		{
			Transform button = sawnoffButton.transform.FindChild("Equip");
			button.renderer.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("spasBought") >=1)
		{
			Transform button = spasButton.transform.FindChild("Equip");
			button.renderer.enabled = true;
		}
		
			
		// EquippedGun maps 0 to the cop gun, 1 to the dEagle, 2 to the colt, 3 to the sawn-off and
		// 4 to the spas, the same indices Update writes. A never-set key reads 0, so a new player
		// sees the cop gun as equipped.
		if(PlayerPrefs.GetInt("EquippedGun")==0)
		{
			Transform button = copGunButton.transform.FindChild("Equipped");
			button.renderer.enabled = true;
		}
		if(PlayerPrefs.GetInt("EquippedGun")==1)
		{
			Transform button = dEagleButton.transform.FindChild("Equipped");
			button.renderer.enabled = true;
		}
		if(PlayerPrefs.GetInt("EquippedGun")==2)
		{
			Transform button = coltButton.transform.FindChild("Equipped");
			button.renderer.enabled = true;
		}
		if(PlayerPrefs.GetInt("EquippedGun")==3)
		{
			Transform button = sawnoffButton.transform.FindChild("Equipped");
			button.renderer.enabled = true;
		}
		if(PlayerPrefs.GetInt("EquippedGun")==4)
		{
			Transform button = spasButton.transform.FindChild("Equipped");
			button.renderer.enabled = true;
		}
		
	}
	
	void Update () 
	{
		// Rewritten every frame so a purchase shows in the gold display on the next frame.
		goldText.text = CurrencyManager.coins.ToString() + " Gold Remaining";
		
		if(Input.GetMouseButtonDown(0))
		{
			ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			// The name of the hit transform picks the action, so renaming a button object in the
			// scene stops its branch from matching. A click that hits nothing does nothing.
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.transform.name=="copGunShopButton" && PlayerPrefs.GetInt("copGunBought")>=1) //Only if we have bought it!
				{
					// Hides the Equipped marker on every weapon in WeaponButtons before showing
					// the chosen one, so only the newly equipped weapon stays marked.
					for(int i = 0; i<WeaponButtons.Length; i++)
					{
						Transform button = WeaponButtons[i].transform.FindChild("Equipped");
						button.renderer.enabled = false;
					}
					ShopSoundScript.PlayGunCock();
					Transform wButton = copGunButton.transform.FindChild("Equipped");
					wButton.renderer.enabled = true;
					// Saved right away so the choice survives a scene change; Start reads it back
					// on the next load.
					PlayerPrefs.SetInt("EquippedGun", 0);
					PlayerPrefs.Save();
				}
				
				// An owned dEagle is equipped as index 1, while an unowned one opens the purchase
				// panel instead. The colt, sawn-off and spas branches below follow the same
				// pattern with indices 2, 3 and 4.
				if(hit.transform.name=="dEagleShopButton")
				{
					
					if(PlayerPrefs.GetInt("dEagleBought")>=1) //Only if we have bought it!
					{
						for(int i = 0; i<WeaponButtons.Length; i++)
						{
							Transform button = WeaponButtons[i].transform.FindChild("Equipped");
							button.renderer.enabled = false;
						}
						
						ShopSoundScript.PlayGunCock();
						Transform wButton = dEagleButton.transform.FindChild("Equipped");
						wButton.renderer.enabled = true;
						PlayerPrefs.SetInt("EquippedGun", 1);
						PlayerPrefs.Save();

					}
					else
					{
						//Show the panel as we havent brought it
						dEagleSelected = true;
						// With the weapon button colliders off, the raycast can no longer hit
						// them, so a second weapon cannot be picked while this panel is open.
						for(int i = 0; i<WeaponButtons.Length; i++)
						{
							WeaponButtons[i].transform.collider.enabled = false; //Lock the other buttons
						}
						
						WeaponPrice.enabled = true;
						// Shows the price with a suffix, e.g. 500 becomes "500 Gold".
						WeaponPrice.text = dEaglePrice.ToString()+" Gold";
						
						buydEagleButton.renderer.enabled = true; //Display the preview of the gun
						// The stats are fixed strings written here rather than values taken from
						// any field.
						Range.text = "Range: 6";
						Damage.text = "Damage: 15";
						ReloadTime.text = "Reload Time: Medium";
						Capacity.text = "Capacity: 15";
						
						BuyButton.renderer.enabled = true; //Show the buy button
						BuyButton.collider.enabled = true;
						CancelButton.renderer.enabled = true; //Show the cancel button
						CancelButton.collider.enabled = true;
					}
					
				}
				if(hit.transform.name=="coltPythonShopButton")
				{
					if(PlayerPrefs.GetInt("coltBought")>=1) //Only if we have bought it!
					{
						for(int i = 0; i<WeaponButtons.Length; i++)
						{
							Transform button = WeaponButtons[i].transform.FindChild("Equipped");
							button.renderer.enabled = false;
						}
						ShopSoundScript.PlayGunCock();
						Transform wButton = coltButton.transform.FindChild("Equipped");
						wButton.renderer.enabled = true;
						PlayerPrefs.SetInt("EquippedGun", 2);
						PlayerPrefs.Save();
					}
					else
					{
						coltSelected = true;
						for(int i = 0; i<WeaponButtons.Length; i++)
						{
							WeaponButtons[i].transform.collider.enabled = false; //Lock the other buttons
						}
						
						WeaponPrice.enabled = true;
						WeaponPrice.text = coltPrice.ToString()+" Gold";
						buyColtButton.renderer.enabled = true; //Display the preview of the gun
						Range.text = "Range: 6";
						Damage.text = "Damage: 20";
						ReloadTime.text = "Reload Time: Medium";
						Capacity.text = "Capacity: 15";
						BuyButton.renderer.enabled = true; //Show the buy button
						BuyButton.collider.enabled = true;
						CancelButton.renderer.enabled = true; //Show the cancel button
						CancelButton.collider.enabled = true;
					}
					
				}
				if(hit.transform.name=="sawnOffShopButton")
				{
					if(PlayerPrefs.GetInt("sawnOffBought")>=1) //Only if we have bought it!
					{
						for(int i = 0; i<WeaponButtons.Length; i++)
						{
							Transform button = WeaponButtons[i].transform.FindChild("Equipped");
							button.renderer.enabled = false;
						}
						ShopSoundScript.PlayGunCock();
						Transform wButton = sawnoffButton.transform.FindChild("Equipped");
						wButton.renderer.enabled = true;
						PlayerPrefs.SetInt("EquippedGun", 3);
						PlayerPrefs.Save();
					}
					else
					{
						sawnOffSelected = true;
						for(int i = 0; i<WeaponButtons.Length; i++)
						{
							WeaponButtons[i].transform.collider.enabled = false; //Lock the other buttons
						}
						
						
						WeaponPrice.enabled = true;
						WeaponPrice.text = sawnoffPrice.ToString()+" Gold";
						buySawnOffButton.renderer.enabled = true; //Display the preview of the gun
						
						Range.text = "Range: 6";
						Damage.text = "Damage: 30";
						ReloadTime.text = "Reload Time: Fast";
						Capacity.text = "Capacity: 2";
						
						BuyButton.renderer.enabled = true; //Show the buy button
						BuyButton.collider.enabled = true;
						CancelButton.renderer.enabled = true; //Show the cancel button
						CancelButton.collider.enabled = true;
					}
					
				}
				if(hit.transform.name=="spasShopButton")
				{
					if(PlayerPrefs.GetInt("spasBought")>=1) //Only if we have bought it!
					{
						for(int i = 0; i<WeaponButtons.Length; i++)
						{
							Transform button = WeaponButtons[i].transform.FindChild("Equipped");
							button.renderer.enabled = false;
						}
						ShopSoundScript.PlayGunCock();
						Transform wButton = spasButton.transform.FindChild("Equipped");
						wButton.renderer.enabled = true;
						PlayerPrefs.SetInt("EquippedGun", 4);
						PlayerPrefs.Save();
					}
					else
					{
						spasSelected = true;
						for(int i = 0; i<WeaponButtons.Length; i++)
						{
							WeaponButtons[i].transform.collider.enabled = false; //Lock the other buttons
						}
						
						WeaponPrice.enabled = true;
						WeaponPrice.text = spasPrice.ToString()+" Gold";
						
						buySpasButton.renderer.enabled = true; //Display the preview of the gun
						Range.text = "Range: 6";
						Damage.text = "Damage: 40";
						ReloadTime.text = "Reload Time: Medium";
						Capacity.text = "Capacity: 8";
						BuyButton.renderer.enabled = true; //Show the buy button
						BuyButton.collider.enabled = true;
						CancelButton.renderer.enabled = true; //Show the cancel button
						CancelButton.collider.enabled = true;
					}
					
				}	
				
				// Charges the price of the weapon whose flag is set and writes its bought key as
				// 1, which Start and the branches above read as owned. The panel and the flag are
				// left as they are; the Cancel handler is what hides them.
				if(hit.transform.name=="buybutton")
				{
					if(dEagleSelected)
					{	
						CurrencyManager.SpendCoins(dEaglePrice);
						PlayerPrefs.SetInt("dEagleBought", 1);
						PlayerPrefs.Save();
					}
					if(coltSelected)
					{	
						CurrencyManager.SpendCoins(coltPrice);
						PlayerPrefs.SetInt("coltBought", 1);
						PlayerPrefs.Save();
					}
					
				}	
				
				// Each branch hides the panel pieces for its own weapon, turns the weapon button
				// colliders back on and clears all four flags. As a result, only the first branch
				// whose flag was set runs on a given click.
				if(hit.transform.name=="cancelbutton")
				{
					if(dEagleSelected)
					{
						for(int i = 0; i<WeaponButtons.Length; i++)
						{
							WeaponButtons[i].transform.collider.enabled = true; //Unlock the buttons
						}
						WeaponPrice.enabled=false;
						WeaponPrice.text = string.Empty;
						buydEagleButton.renderer.enabled = false; //Hide the preview
						Range.text = string.Empty;
						Damage.text = string.Empty;
						ReloadTime.text = string.Empty;
						Capacity.text = string.Empty;
						BuyButton.renderer.enabled = false; //Hide the buy button
						BuyButton.collider.enabled = false;
						CancelButton.renderer.enabled = false; //Hide the cancel button
						CancelButton.collider.enabled = false;
						
						
						dEagleSelected = false;
						coltSelected = false;
						sawnOffSelected = false;
						spasSelected = false;
					}
					if(coltSelected)
					{
						for(int i = 0; i<WeaponButtons.Length; i++)
						{
							WeaponButtons[i].transform.collider.enabled = true; //Unlock the buttons
						}
						
						WeaponPrice.enabled=false;
						WeaponPrice.text = string.Empty;
						
						buyColtButton.renderer.enabled = false; //Hide the preview
						Range.text = string.Empty;
						Damage.text = string.Empty;
						ReloadTime.text = string.Empty;
						Capacity.text = string.Empty;
						BuyButton.renderer.enabled = false; //Hide the buy button
						BuyButton.collider.enabled = false;
						CancelButton.renderer.enabled = false; //Hide the cancel button
						CancelButton.collider.enabled = false;
						
						dEagleSelected = false;
						coltSelected = false;
						sawnOffSelected = false;
						spasSelected = false;
						
						
					}
					if(sawnOffSelected)
					{
						for(int i = 0; i<WeaponButtons.Length; i++)
						{
							WeaponButtons[i].transform.collider.enabled = true; //Unlock the buttons
						}
						
						WeaponPrice.enabled=false;
						WeaponPrice.text = string.Empty;
						
						buySawnOffButton.renderer.enabled = false; //Hide the preview
						Range.text = string.Empty;
						Damage.text = string.Empty;
						ReloadTime.text = string.Empty;
						Capacity.text = string.Empty;
						BuyButton.renderer.enabled = false; //Hide the buy button
						BuyButton.collider.enabled = false;
						CancelButton.renderer.enabled = false; //Hide the cancel button
						CancelButton.collider.enabled = false;
						
						dEagleSelected = false;
						coltSelected = false;
						sawnOffSelected = false;
						spasSelected = false;
					}
					if(spasSelected)
					{
						for(int i = 0; i<WeaponButtons.Length; i++)
						{
							WeaponButtons[i].transform.collider.enabled = true; //Unlock the buttons
						}
						
						WeaponPrice.enabled=false;
						WeaponPrice.text = string.Empty;
						
						buySpasButton.renderer.enabled = false; //Hide the preview
						Range.text = string.Empty;
						Damage.text = string.Empty;
						ReloadTime.text = string.Empty;
						Capacity.text = string.Empty;
						BuyButton.renderer.enabled = false; //Hide the buy button
						BuyButton.collider.enabled = false;
						CancelButton.renderer.enabled = false; //Hide the cancel button
						CancelButton.collider.enabled = false;
						
						
						dEagleSelected = false;
						coltSelected = false;
						sawnOffSelected = false;
						spasSelected = false;
						
					}
				}
				
				if(hit.transform.name=="backButton")
				{
					// Loads the scene at build index 0.
					Application.LoadLevel(0);
				}
				
				if(hit.transform.name=="BuyAmmo")
				{
					// Example: with 45 coins and 0 stored rounds, 30 coins are spent and the
					// stored count becomes 15; with 29 coins nothing changes.
					if(CurrencyManager.coins>=ammoPrice)
					{
						CurrencyManager.SpendCoins(ammoPrice);
						// A key that was never written reads as 0, so the first purchase stores
						// 15.
						tempAmmoHolder = PlayerPrefs.GetInt("dEagleOwnedAmmo");
						tempAmmoHolder +=15; // We add 15 lots of ammo each time
						PlayerPrefs.SetInt("dEagleOwnedAmmo", tempAmmoHolder);
						PlayerPrefs.Save();
						ShopSoundScript.PlayGunCock();
					}
				}
			}
		}
	}
	
}
