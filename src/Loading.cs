using UnityEngine;

/// <summary>
/// The Loader scene's component: it loads Level once the Loader scene starts.
/// </summary>
public class Loading : MonoBehaviour {

	public static string Level;

	void Start(){
		Application.LoadLevel(Level);
	}
}
