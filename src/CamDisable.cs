/*
 * Deactivates the assigned Cam object each time this GameObject is enabled.
 */
using UnityEngine;

public class CamDisable : MonoBehaviour {

	public GameObject Cam;

	void OnEnable(){
		Cam.SetActive(false);
	}
}
