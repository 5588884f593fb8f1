using UnityEngine;

/// <summary>
/// The race menu's root, with the difficulty and score panel.
/// </summary>
public class RaceMenuBehaviour : MyBehaviour {

	public GameObject Diffi_Score_Prnt;
}
