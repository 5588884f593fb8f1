using UnityEngine;

/// <summary>
/// The car upgrade menu: one panel per upgrade, and the one on screen.
/// </summary>
public class MyCarUpgradeMenu : MonoBehaviour {

	public int OnScreenUpgrade;
	public GameObject[] Upgrades;

	/// <summary>
	/// Shows the panel of upgrade index and hides the others.
	/// </summary>
	public void MoveToUpgrade(int index){
		for(int i = 0; i < Upgrades.Length; i++){
			Upgrades[i].SetActive(i == index);
		}
	}
}
