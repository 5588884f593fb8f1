using UnityEngine;

/// <summary>
/// Holds the menus, popups and cameras of the menu scene, and the screen the player is on.
/// </summary>
public class MenuManager : MonoBehaviour {

	public GameObject VideoAddViewPopUp;
	public GameObject TopBar;
	public GameObject Menues;
	public GameObject Rig_Cam;
	public GameObject Menu_Cam;
	public GameObject UpgradeReqPopUp;
	public GameObject ChangeCarPopUp;
	public GameObject BossRaceMenu;
	public GameObject RaceMenu;
	public GameObject CarUpgradeMenu;
	public GameObject GarageMenu;
	public GameObject QuickBoostPopUp;
	public GameObject OutOfCOinsPopUp;
	public GameObject GoldExchangeMenu;
	public GameObject SilverExchangeMenu;
	public GameObject StreetRaceMenu;
	public GameObject RaceSubMenu;
	public GameObject CriminalMenu;

	public MenuIndex currentmenuindex;

	/// <summary>
	/// The back of a popup: hides the popups and brings back the menus and top bar.
	/// currentmenuindex stays on the screen under the popup.
	/// </summary>
	public void PopUpBackReindexing(){
		UpgradeReqPopUp.SetActive(false);
		ChangeCarPopUp.SetActive(false);
		QuickBoostPopUp.SetActive(false);
		OutOfCOinsPopUp.SetActive(false);
		VideoAddViewPopUp.SetActive(false);
		Menues.SetActive(true);
		TopBar.SetActive(true);
	}
}
