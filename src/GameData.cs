using UnityEngine;

/// <summary>
/// The player's level and balances, saved in PlayerPrefs under the keys Summary writes.
/// </summary>
public class GameData : MonoBehaviour {

	public MenuManager menumanager;

	/// <summary>
	/// A missing CurrentLevel is created as 1.
	/// </summary>
	public int PlayerCurrentLevel {
		get {
			if(!PlayerPrefs.HasKey("CurrentLevel")){
				PlayerPrefs.SetInt("CurrentLevel",1);
			}
			return PlayerPrefs.GetInt("CurrentLevel");
		}
	}
	public int CurrentCoins { get { return PlayerPrefs.GetInt("Coins"); } }
	public int CurrentGoldCoins { get { return PlayerPrefs.GetInt("Gold"); } }
	public int CurrentTokens { get { return PlayerPrefs.GetInt("Tokens"); } }

	public void IncCoin(int amount){
		Inc("Coins",amount);
	}
	public void IncGold(int amount){
		Inc("Gold",amount);
	}
	public void IncToken(int amount){
		Inc("Tokens",amount);
	}

	/// <summary>
	/// Saves the new balance and has the top bar read the data again.
	/// </summary>
	void Inc(string key,int amount){
		PlayerPrefs.SetInt(key,PlayerPrefs.GetInt(key) + amount);
		menumanager.TopBar.GetComponent<TopBarBeahviour>().ReadUserData();
	}
}
