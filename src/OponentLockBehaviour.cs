using UnityEngine;

/// <summary>
/// One lock object per opponent of a level, shown while that opponent is locked.
/// </summary>
public class OponentLockBehaviour : MonoBehaviour {

	public GameObject[] Locks;

	/// <summary>
	/// Opponent i is unlocked when it is the current one or its boss was beaten, as Summary saves it.
	/// </summary>
	public void Enablehandler(int level, int current){
		for(int i = 0; i < Locks.Length; i++){
			bool beaten = PlayerPrefs.GetInt("isLevel_" + level + "_Boss_" + i + "_Beated") == 1;
			Locks[i].SetActive(i != current && !beaten);
		}
	}
}
