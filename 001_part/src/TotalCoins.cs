/*
 * Each frame this re-reads the saved TotalCoins count and passes it as text to
 * GUIElements.CoinsAmount.
 */
using UnityEngine;

[System.Serializable]
public class TotalCoins : MonoBehaviour {
	public int TotalCoinsValue;
	
	void Start (){
		TotalCoinsValue = PlayerPrefs.GetInt("TotalCoins");
	}
	
	void Update (){
		TotalCoinsValue = PlayerPrefs.GetInt("TotalCoins");
		GUIElements.CoinsAmount = TotalCoinsValue.ToString ();
	}
}
