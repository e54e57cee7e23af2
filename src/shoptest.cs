/*
 * Draws an immediate-mode GUI shop with four tabs (Weapons, Ammo, PowerUps and Clothes), picked by
 * a SelectionGrid whose index decides which block of OnGUI runs. Buttons buy or equip weapons, buy
 * ammo in fixed lots and raise power-up levels. Each purchase checks CurrencyManager.coins, spends
 * through CurrencyManager.SpendCoins and saves the result to PlayerPrefs at once, using the same
 * ownership, EquippedGun and ammo keys as the raycast shop. Drawing is wrapped between
 * GUISizer.BeginGUI and EndGUI, and the Description and Info texts report the selection and the
 * outcome of each click.
 */
using UnityEngine;

public class shoptest : MonoBehaviour {
	/// <summary>
	/// Tab labels; the count also sets the tab grid's number of columns and its x position, so 4
	/// tabs give x = 400.
	/// </summary>
	public string[] selString = {"Weapons", "Ammo", "PowerUps", "Clothes"};
	/// <summary>
	/// Selected tab index from the top grid: 0 weapons, 1 ammo, 2 power-ups, 3 clothes; only the
	/// matching block in OnGUI runs.
	/// </summary>
	public int selGridTabInt = 0;
	public int selGridWepInt = 0;
	public int selGridAmmoInt = 0;
	public int selGridPowerUpInt = 0;
	
	public int dEaglePrice = 500;
	public int coltPrice = 2500;
	public int sawnoffPrice = 4;
	public int spasPrice = 7500;
	
	/// <summary>
	/// Per-lot ammo prices; the lots bought are 15, 10, 6 and 12 rounds, in the same order.
	/// </summary>
	public int dEagleAmmoPrice = 30;
	public int coltAmmoPrice = 40;
	public int sawnoffAmmoPrice = 50;
	public int spasAmmoPrice = 60;
	
	
	
	
	/// <summary>
	/// The first texture of each array sets its grid's size, so each array needs at least one
	/// element.
	/// </summary>
	public Texture2D[] WeaponsTex;
	public Texture2D[] AmmoTex;
	public Texture2D[] PowerTex;
	
	
	
	public float widthAdjustment;
	
	public GUISkin MySkin;
	
	public GUIText Description;
	public GUIText Info;
	
	private int tempDEagleAmmo;
	private int tempColtAmmo;
	
	private int vaccumPrice;
	private int slowTimePrice;
	private int vaccumPowerLevel;
	private int hourGlassPowerLevel;
	private float tempPowerLevel;
	
	
	
	// Use this for initialization
	public void Start () 
	{
		// Integer arithmetic: with a screen 1024 wide and a 40-pixel texture, 512 - 200/2 gives
		// 412.
		widthAdjustment = Screen.width/2 - WeaponsTex[0].width*5/2;
	
	}


	/// <summary>
	/// Unity can call OnGUI several times a frame, once per GUI event. The PlayerPrefs reads and
	/// text writes simply repeat, while a GUI.Button returns true only on the event that completes
	/// the click.
	/// </summary>
	void OnGUI () 
	{
		Debug.Log(GUI.matrix);
		
		GUISizer.BeginGUI();	
		GUI.skin = MySkin;
		selGridTabInt = GUI.SelectionGrid (new Rect(100*selString.Length, 20, 400, 40),selGridTabInt, selString, selString.Length);
		
		if (GUI.Button(new Rect(700, 400, 50, 55),"Menu"))
		{
			//Go back to the menu
			Application.LoadLevel(0);
		}
		
		if(selGridTabInt==0) //Weapons Tab
		{
			// One-column grid sized at five times the first weapon texture. Index 0 sets no text,
			// so Description and Info keep whatever was last written.
			selGridWepInt = GUI.SelectionGrid (new Rect(100, 100, WeaponsTex[0].width*5,WeaponsTex[0].height*5), selGridWepInt, WeaponsTex, 1);
			
			if(selGridWepInt ==1)
			{
				Description.text = dEaglePrice.ToString();
				Info.text = "Desert Eagle";
			}
			if(selGridWepInt ==2)
			{
				Description.text = coltPrice.ToString();
				Info.text = "Colt 45";
			}
			if(selGridWepInt ==3)
			{
				Description.text = sawnoffPrice.ToString();
				Info.text = "Sawn Off Shotgun";
			}
			if(selGridWepInt ==4)
			{
				Description.text = spasPrice.ToString();
				Info.text = "Spas 12";
			}
			
			// An Equip button is drawn for an owned weapon unless it is already the EquippedGun
			// index; the rows sit at y 100, 155, 210, 265 and 315.
			if(PlayerPrefs.GetInt("copGunBought")>=1 && PlayerPrefs.GetInt("EquippedGun")!=0) 
			{
				if (GUI.Button(new Rect(700, 100, 50, 55),"Equip"))
				{
					PlayerPrefs.SetInt("EquippedGun", 0);
					PlayerPrefs.Save();
				}
			}
			if(PlayerPrefs.GetInt("dEagleBought")>=1 && PlayerPrefs.GetInt("EquippedGun")!=1) 
			{
				if (GUI.Button(new Rect(700, 155, 50, 55),"Equip"))
				{
					PlayerPrefs.SetInt("EquippedGun", 1);
					PlayerPrefs.Save();
				}
			}
			if(PlayerPrefs.GetInt("coltBought")>=1 && PlayerPrefs.GetInt("EquippedGun")!=2) 
			{
				if (GUI.Button(new Rect(700, 210, 50, 55),"Equip"))
				{
					PlayerPrefs.SetInt("EquippedGun", 2);
					PlayerPrefs.Save();
				}
			}
			if(PlayerPrefs.GetInt("sawnOffBought")>=1 && PlayerPrefs.GetInt("EquippedGun")!=3) 
			{
				if (GUI.Button(new Rect(700, 265, 50, 55),"Equip"))
				{
					PlayerPrefs.SetInt("EquippedGun", 3);
					PlayerPrefs.Save();
				}
			}
			
			if(PlayerPrefs.GetInt("spasBought")>=1 && PlayerPrefs.GetInt("EquippedGun")!=4) 
			{			
				if (GUI.Button(new Rect(700, 315, 50, 55),"Equip"))
				{
					PlayerPrefs.SetInt("EquippedGun", 4);
					PlayerPrefs.Save();
				}
			}
			
			// A bought key of 0, including one never written, draws Buy in the same rectangle as
			// that weapon's Equip button. The two conditions cannot both hold, so for the dEagle,
			// colt and sawn-off only one of the two is drawn.
			if(PlayerPrefs.GetInt("dEagleBought")==0) //If they havent bought it, show the buy button
			{
				if (GUI.Button(new Rect(700, 155, 50, 55),"Buy"))
				{
					// Example: 600 coins against the 500 price spends 500 and marks it bought; 499
					// coins leave everything unchanged and only change the message.
					if(CurrencyManager.coins >= dEaglePrice)
					{
						CurrencyManager.SpendCoins(dEaglePrice);
						PlayerPrefs.SetInt("dEagleBought", 1);
						PlayerPrefs.Save();
						Description.text = "Bought!!";
					}
					else
					{
						Description.text = "Not enough Cash!!";
					}
				}
			}
			if(PlayerPrefs.GetInt("coltBought")==0) //If they havent bought it, show the buy button
			{
				if (GUI.Button(new Rect(700, 210, 50, 55),"Buy"))
				{
					if(CurrencyManager.coins >= coltPrice)
					{
						CurrencyManager.SpendCoins(coltPrice);
						PlayerPrefs.SetInt("coltBought", 1);
						PlayerPrefs.Save();
						Description.text = "Bought!!";
					}
					else
					{
						Description.text = "Not enough Cash!!";
					}
				}
			}
			if(PlayerPrefs.GetInt("sawnOffBought")==0) //If they havent bought it, show the buy button
			{
				if (GUI.Button(new Rect(700, 265, 50, 55),"Buy"))
				{
					if(CurrencyManager.coins >= sawnoffPrice)
					{
						CurrencyManager.SpendCoins(sawnoffPrice);
						PlayerPrefs.SetInt("sawnOffBought", 1);
						PlayerPrefs.Save();
						Description.text = "Bought!!";
					}
					else
					{
						Description.text = "Not enough Cash!!";
					}
				}
			}
			if(PlayerPrefs.GetInt("spasBought")==0) //If they havent bought it, show the buy button
			{
				if (GUI.Button(new Rect(700, 320, 50, 55),"Buy"))
				{
					if(CurrencyManager.coins >= spasPrice)
					{
						CurrencyManager.SpendCoins(spasPrice);
						PlayerPrefs.SetInt("spasBought", 1);
						PlayerPrefs.Save();
						Description.text = "Bought!!";
					}
					else
					{
						Description.text = "Not enough Cash!!";
					}
				}
			}
		}
		
		if(selGridTabInt ==1)
		{
			// The left edge is Screen.width/2 minus a quarter of the texture width, and the width
			// is half the texture, so the grid is centred on the screen.
			selGridAmmoInt = GUI.SelectionGrid (new Rect(Screen.width/2-AmmoTex[0].width*0.25f, 100, AmmoTex[0].width*0.5f,200), selGridAmmoInt, AmmoTex, 1);
			// Replaced by the selected item's text below whenever the selection is 0 to 3.
			Description.text = "Ammo";
			
			if(selGridAmmoInt == 0)
			{
				Description.text = "DEagle Ammo, cost: "+ dEagleAmmoPrice.ToString();
				tempDEagleAmmo = PlayerPrefs.GetInt("dEagleOwnedAmmo");
				Info.text = "You own: " + tempDEagleAmmo.ToString();
				
			}
			if(selGridAmmoInt == 1)
			{
				Description.text = "Colt Ammo, cost: "+ coltAmmoPrice.ToString();
				tempColtAmmo = PlayerPrefs.GetInt("coltOwnedAmmo");
				Info.text = "You own: " + tempColtAmmo.ToString();
				
			}
			
			if(selGridAmmoInt == 2)
			{
				Description.text = "sawn off Ammo, cost: "+sawnoffAmmoPrice.ToString();
				
			}
			if(selGridAmmoInt == 3)
			{
				Description.text = "spas12 Ammo, cost: "+spasAmmoPrice.ToString();
				
			}
			
			
			// The four ammo Buy buttons are always drawn, stacked at y 100, 150, 200 and 250. Each
			// buys its own ammo type whatever the grid selection is.
			if (GUI.Button(new Rect(700, 100, 50, 40),"Buy"))
			{
				if(CurrencyManager.coins >= dEagleAmmoPrice)
				{
					CurrencyManager.SpendCoins(dEagleAmmoPrice);
					tempDEagleAmmo = PlayerPrefs.GetInt("dEagleOwnedAmmo");
					tempDEagleAmmo +=15;
					PlayerPrefs.SetInt("dEagleOwnedAmmo", tempDEagleAmmo); // Give him +15 deagle ammo
					PlayerPrefs.Save();
					Info.text = "Bought!! You have " + tempDEagleAmmo.ToString()+ " dEagle Ammo";
				}
				else
				{
					Info.text = "Not enough cash.";
				}
			}
			
			if (GUI.Button(new Rect(700, 150, 50, 40),"Buy"))
			{
				if(CurrencyManager.coins >= coltAmmoPrice)
				{
					CurrencyManager.SpendCoins(coltAmmoPrice);
					tempColtAmmo = PlayerPrefs.GetInt("coltOwnedAmmo");
					tempColtAmmo +=10;
					PlayerPrefs.SetInt("coltOwnedAmmo", tempColtAmmo); // Give him +10 colt ammo
					PlayerPrefs.Save();
					Info.text = "Bought!! You have " + tempColtAmmo.ToString()+ " Colt Ammo";
				}
				else
				{
					Info.text = "Not enough cash.";
				}
			}
			
			if (GUI.Button(new Rect(700, 200, 50, 40),"Buy"))
			{
				if(CurrencyManager.coins >= sawnoffAmmoPrice)
				{
					CurrencyManager.SpendCoins(sawnoffAmmoPrice);
					// tempColtAmmo serves as the scratch value for the sawn-off count as well; the
					// spas block below does the same.
					tempColtAmmo = PlayerPrefs.GetInt("sawnOffOwnedAmmo");
					tempColtAmmo +=6;
					PlayerPrefs.SetInt("sawnOffOwnedAmmo", tempColtAmmo); // Give him +6 sawn off ammo
					PlayerPrefs.Save();
					Info.text = "Bought!! You have " + tempColtAmmo.ToString()+ " sawn off Ammo";
				}
				else
				{
					Info.text = "Not enough cash.";
				}
			}
			if (GUI.Button(new Rect(700, 250, 50, 40),"Buy"))
			{
				if(CurrencyManager.coins >= spasAmmoPrice)
				{
					CurrencyManager.SpendCoins(spasAmmoPrice);
					tempColtAmmo = PlayerPrefs.GetInt("spasOwnedAmmo");
					tempColtAmmo +=12;
					PlayerPrefs.SetInt("spasOwnedAmmo", tempColtAmmo); // Give him +12 spas ammo
					PlayerPrefs.Save();
					Info.text = "Bought!! You have " + tempColtAmmo.ToString()+ " spas Ammo";
				}
				else
				{
					Info.text = "Not enough cash.";
				}
			}
			
		}
			
		if(selGridTabInt==2) //PowerUps tab
		{
			selGridPowerUpInt = GUI.SelectionGrid (new Rect(Screen.width/2-PowerTex[0].width*0.25f, 100, PowerTex[0].width*0.5f,100), selGridPowerUpInt, PowerTex, 1);
			Description.text = "Power ups";
			
			if(selGridPowerUpInt==0)
			{
				// The level is stored as a float and truncated to int. The price is the level
				// times 150, so level 2 costs 300, and a never-written level reads 0 and costs 0.
				hourGlassPowerLevel = (int)PlayerPrefs.GetFloat("HourGlassLevel");
				slowTimePrice = hourGlassPowerLevel * 150;
				Description.text = "Slow Time Cost: "+ slowTimePrice.ToString();
				Info.text = "Current Level " + hourGlassPowerLevel.ToString();
			}
			if (GUI.Button(new Rect(700, 100, 50, 40),"Buy"))
			{
				// The price is recomputed from the stored level at click time, so the charge
				// matches the current level even when the grid selection shows another power-up.
				slowTimePrice = (int)PlayerPrefs.GetFloat("HourGlassLevel") * 150;
				if(CurrencyManager.coins >= slowTimePrice)
				{
					CurrencyManager.SpendCoins(slowTimePrice);
					hourGlassPowerLevel = (int)PlayerPrefs.GetFloat("HourGlassLevel");
					hourGlassPowerLevel++;
					// Written back as a float to match the GetFloat reads; e.g. level 2 becomes 3
					// and the next price is 450.
					PlayerPrefs.SetFloat("HourGlassLevel", hourGlassPowerLevel);
					PlayerPrefs.Save();
				}
				else
				{
					Info.text = "Not enough coins!";
				}
			}
			
			if(selGridPowerUpInt==1)
			{
				vaccumPowerLevel = (int)PlayerPrefs.GetFloat("vacuumLevel");
				vaccumPrice = vaccumPowerLevel * 200;
				Description.text = "Coin Vaccuum Cost: "+ vaccumPrice.ToString();
				Info.text = "Current Level " + vaccumPowerLevel.ToString();
			}
			if (GUI.Button(new Rect(700, 155, 50, 40),"Buy"))
			{
				// Same scheme as the slow-time power-up, at 200 per level: level 3 costs 600.
				vaccumPrice = (int)PlayerPrefs.GetFloat("vacuumLevel") * 200;
				if(CurrencyManager.coins >= vaccumPrice)
				{
					CurrencyManager.SpendCoins(vaccumPrice);
					vaccumPowerLevel = (int)PlayerPrefs.GetFloat("vacuumLevel");
					vaccumPowerLevel++;
					PlayerPrefs.SetFloat("vacuumLevel", vaccumPowerLevel);
					PlayerPrefs.Save();
				}
				else
				{
					Info.text = "Not enough coins!";
				}
			}
		}
		if(selGridTabInt==3) //Clothes
		{
			Description.text = "Clothes";
		}
		
		
		
		
		
		// Closes what GUISizer.BeginGUI opened at the top of OnGUI.
		GUISizer.EndGUI();
		
		
	}
	
}
