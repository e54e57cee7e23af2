using UnityEngine;

public class CurrencyManager
{
	//the bank of coins lasts between scenes and runs, so it lives in the playerprefs
	public static int coins
	{
		get { return PlayerPrefs.GetInt("Coins"); }
	}

	public static void AddCoins(int amount)
	{
		PlayerPrefs.SetInt("Coins", coins + amount);
		PlayerPrefs.Save();
	}

	public static void SpendCoins(int amount)
	{
		PlayerPrefs.SetInt("Coins", coins - amount);
		PlayerPrefs.Save();
	}
}
