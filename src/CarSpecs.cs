using UnityEngine;

/// <summary>
/// On each car model. RewardMoney is the reward of each vinyl, by CurrentVinylIndex.
/// </summary>
public class CarSpecs : MonoBehaviour {

	public int Turbo_Stage;
	public int CurrentVinylIndex;
	public int CarLevel;
	public int[] RewardMoney;
}
