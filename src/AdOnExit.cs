/*
 * A component that only holds a MenuManager reference and has no behaviour.
 */
using UnityEngine;

public class AdOnExit : MonoBehaviour {
	
	public MenuManager menuManager;	

}
