using UnityEngine;

/// <summary>
/// Sits on a menu's root and switches from this menu to another.
/// </summary>
public class MyBehaviour : MonoBehaviour {

	public bool isToDisplay;

	/// <summary>
	/// Hides this menu; menu is shown only when isToDisplay was set, and the flag is cleared.
	/// </summary>
	public void DisplayContents(GameObject menu){
		gameObject.SetActive(false);
		if(isToDisplay){
			menu.SetActive(true);
			isToDisplay = false;
		}
	}

	public void DisableMenu(){
		gameObject.SetActive(false);
	}
}
