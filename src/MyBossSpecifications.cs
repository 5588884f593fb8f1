using UnityEngine;

/// <summary>
/// The bosses of one level, one entry per opponent in each array.
/// </summary>
[System.Serializable]
public class MyBossSpecifications {

	public int Level;
	public string[] OponentsName;
	public string[] OponentsRideName;
	public string[] OponentsProfession;
	public string[] OponentsDriveStyle;
	public int[] OponentRidelvl;
	public int[] OponentsAge;
	public int[] OponentsStrenght;
	public int[] RaceReward;
	public int[] CarsId;
	public bool isUpgradeReq;

	/// <summary>
	/// The level's current opponent, as Summary.Continue saves it; 0 when none is saved.
	/// </summary>
	public int CurrentOponent {
		get { return PlayerPrefs.GetInt("Level_" + Level + "_CurrentOponent"); }
	}

	/// <summary>
	/// Hardness 0 to 3 from how far the current opponent's ride outscores the selected car:
	/// 0 when it doesn't, 1 up to 5, 2 up to 10, else 3. Any gap above 0 needs an upgrade.
	/// </summary>
	public int DifficulityLevelCalculation(){
		CarsManager carsmanager = GameObject.FindWithTag("CarsManager").GetComponent<CarsManager>();
		int gap = OponentRidelvl[CurrentOponent] - carsmanager.C_CarScore;
		isUpgradeReq = gap > 0;
		if(gap <= 0){
			return 0;
		}else if(gap <= 5){
			return 1;
		}else if(gap <= 10){
			return 2;
		}
		return 3;
	}
}
