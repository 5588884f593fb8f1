/*
 * Runs a race-selection submenu and prepares races by writing their setup into static
 * MissionManager fields. On enable it reads the boss opponent for the player's level from
 * MyLevel_Details, fills the labels and shows one of four hardness markers. PlayBossRace starts
 * the boss race only when the car's CarLevel equals the player level. Otherwise it routes through
 * the change-car and upgrade-required popups, whose buttons call NoThanks, RaceAnyway, UpgradeCar
 * and GoToGarage. The street, ranking and most-wanted races instead roll a random enemy score,
 * outcome and reward, so the win flag is decided before each race starts.
 */
using UnityEngine;

public class BossRaceSubMenuBehaviour : MonoBehaviour {

		////UI Controller
	public Submenus submenus; 

	public MenuManager menumanager;		
	public GameData datamanager;	
	public CarsManager carsmanager;
	public OponentsManager levelsmanager;
	/// <summary>
	/// One-based: the details for level N sit at index N-1.
	/// </summary>
	public int PlayerLevel;
	/// <summary>
	/// Index into the level's per-opponent arrays, taken from the level details on enable.
	/// </summary>
	public int CurrentOponent;

	
	
	public MyBossSpecifications[] MyLevel_Details;

	private GameObject LeveltoRead;
	

	public GameObject _0_lvl_hurdle;
	public GameObject _1_lvl_hurdle;
	public GameObject _2_lvl_hurdle;
	public GameObject _3_lvl_hurdle;
	public GameObject _1_Fight;
	public GameObject _2_Fight;
	public GameObject _3_Fight;
	public UILabel OponentName;
	public UILabel RideName;
	public UILabel RideLevel;
	public UILabel Age;
	public UILabel Profession;
	public UILabel DriveStyle;
	public UILabel Strength;
	public UILabel ChallengeString;
	public UILabel RideScore;


	public bool isWin;
	/// <summary>
	/// Reset on each enable and set by NoThanks; while it is set, a boss race that needs an upgrade
	/// starts as a loss instead of showing the popup.
	/// </summary>
	public bool isNoUpgrade;

	/// <summary>
	/// Cached on enable; Play and RaceAnyway read it, so the menu must have been enabled first.
	/// </summary>
	MyBossSpecifications level;
	public OponentLockBehaviour OponentsSpriteHandler;

	int HardnessLvl;

	[Space(10)]

//	Change car pop up
	[Header("Change Car PopUp")]
	public UILabel Season_Label;


void OnEnable(){

		Debug.Log("Boss Script");
		isNoUpgrade = false;
		// PlayerCurrentLevel must be between 1 and MyLevel_Details.Length, or the array reads
		// throw.
		PlayerLevel = datamanager.PlayerCurrentLevel;
		 CurrentOponent = MyLevel_Details[PlayerLevel-1].CurrentOponent;
		level = MyLevel_Details[PlayerLevel-1];


		OponentsSpriteHandler.Enablehandler(PlayerLevel,CurrentOponent);
		// The returned hardness selects the marker shown below.
		HardnessLvl = level.DifficulityLevelCalculation();
		carsmanager.Dis_Cars();
		
		// Only Submenus.BossRace fills the labels; any other value leaves them unchanged.
		switch(submenus){
			case Submenus.BossRace:
		OponentName.text	=	level.OponentsName[CurrentOponent];
		RideName.text	=	""+level.OponentsRideName[CurrentOponent];
		RideLevel.text	=	""+level.OponentRidelvl[CurrentOponent];
		Age.text	=	""+level.OponentsAge[CurrentOponent];
		Profession.text	=	""+level.OponentsProfession[CurrentOponent];
		DriveStyle.text	=	""+level.OponentsDriveStyle[CurrentOponent];
		Strength.text	=	""+ level.OponentsStrenght[CurrentOponent];
		RideScore.text	=	""+level.RaceReward[CurrentOponent];
		// All markers are hidden first, so exactly one remains for hardness 0 to 3 and none for
		// any other value.
		_0_lvl_hurdle.SetActive(false);
		_1_lvl_hurdle.SetActive(false);
		_2_lvl_hurdle.SetActive(false);
		_3_lvl_hurdle.SetActive(false);
		switch(HardnessLvl){
			case 0:
			_0_lvl_hurdle.SetActive(true);
				break;
			case 1:
			_1_lvl_hurdle.SetActive(true);
				break;
			case 2:
			_2_lvl_hurdle.SetActive(true);
				break;
			case 3:
			_3_lvl_hurdle.SetActive(true);
				break;
			
		}
			break;

		

		}
			
	}

	/// <summary>
	/// The caller decides the outcome: true when no upgrade is needed, false after NoThanks.
	/// </summary>
	void Play(bool win){
		MissionManager.PlayerIndex = carsmanager.C_CarID;
		MissionManager.PlayerCarScore = carsmanager.C_CarScore;
		MissionManager.EnemyIndex = level.CarsId[CurrentOponent];
		MissionManager.EnemyCarScore = level.OponentRidelvl[CurrentOponent];
		MissionManager.RaceReward = level.RaceReward[CurrentOponent];
		MissionManager.isWin = win;
		SetRace("BossRace");
		MissionManager.PlayerLevel = PlayerLevel;
		MissionManager.CurrentOponent = CurrentOponent;
		CarSpecs specs = carsmanager.cars_specs[carsmanager.C_CarID];
		MissionManager.NitroStage = specs.Turbo_Stage;
		// The vinyl reward is the car's RewardMoney entry at its current vinyl index.
		MissionManager.VinylReward = specs.RewardMoney[specs.CurrentVinylIndex];
		// Hides the top bar, the menus and both menu cameras once the setup is written.
		menumanager.TopBar.SetActive(false);
		menumanager.Menues.SetActive(false);
		menumanager.Rig_Cam.SetActive(false);
		menumanager.Menu_Cam.SetActive(false);
	}
	/// <summary>
	/// The setup that Summary and RaceTimer read: the race type, the season (the player's level)
	/// and the player's car.
	/// </summary>
	void SetRace(string raceType){
		MissionManager.RaceType = raceType;
		MissionManager.SelectedSeason = datamanager.PlayerCurrentLevel;
		MissionManager.PlayerCarName = carsmanager.C_CarName;
	}
public void PlayBossRace(){

	level.DifficulityLevelCalculation();
	// All five cases differ only in the level number; levels outside 1 to 5 do nothing.
	switch(PlayerLevel){

		//level 1
		case 1:
		// The car's CarLevel must equal the player level; otherwise the change-car popup opens
		// showing the required season. For example, at level 1 a car with CarLevel 2 shows "1".
		if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel == 1){
			// With a matching car: if no upgrade is required, the race is won. Otherwise an
			// earlier NoThanks makes it a loss, and without one the upgrade popup opens.
			if(level.isUpgradeReq == false){
				Play(true);
			}else{
				if(isNoUpgrade){
						Play(false);
					}else{
				menumanager.UpgradeReqPopUp.SetActive(true);
				}
			}
		}else{
			//Pop up car upgrade REQ
				menumanager.ChangeCarPopUp.SetActive(true);
				Season_Label.text = "1";
		}
		break;


		//level 2
		case 2:
		if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel == 2){
			if(level.isUpgradeReq == false){
				Play(true);
			}else{
				if(isNoUpgrade){
						Play(false);
					}else{
				menumanager.UpgradeReqPopUp.SetActive(true);
				}
			}
		}else{
			//Pop up car upgrade REQ
				menumanager.ChangeCarPopUp.SetActive(true);
				Season_Label.text = "2";
		}
		break;

		//level 3
		case 3:
		if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel == 3){
			if(level.isUpgradeReq == false){
				Play(true);
			}else{
				if(isNoUpgrade){
						Play(false);
					}else{
				menumanager.UpgradeReqPopUp.SetActive(true);
				}
			}
		}else{
			//Pop up car upgrade REQ
				menumanager.ChangeCarPopUp.SetActive(true);
				Season_Label.text = "3";
		}
		break;

		//level 4 
		case 4:
		if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel == 4) {
			if(level.isUpgradeReq == false){
				Play(true);
			}else{
				if(isNoUpgrade){
						Play(false);
					}else{
				menumanager.UpgradeReqPopUp.SetActive(true);
				}
			}
		}else{
			//Pop up car upgrade REQ
				menumanager.ChangeCarPopUp.SetActive(true);
				Season_Label.text = "4";
		}
		break;

		//level 5
		case 5:
		if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel == 5) {
			if(level.isUpgradeReq == false){
				Play(true);
			}else{
				if(isNoUpgrade){
						Play(false);
					}else{
				menumanager.UpgradeReqPopUp.SetActive(true);
				}
			}
		}else{
			//Pop up car upgrade REQ
				menumanager.ChangeCarPopUp.SetActive(true);
				Season_Label.text = "5";
		}
		break;



	}
}
public void PlayStreetRace(){

		SetRace("StreetRace");
		MissionManager.PlayerIndex = carsmanager.C_CarID;
		MissionManager.PlayerCarScore  = carsmanager.C_CarScore ;


		switch(datamanager.PlayerCurrentLevel)
		{
			case 1:
			MissionManager.EnemyCarScore = UnityEngine.Random.Range(0,5);
			break;

			case 2:
			MissionManager.EnemyCarScore = UnityEngine.Random.Range(5,10);
			break;

			case 3:
			MissionManager.EnemyCarScore = UnityEngine.Random.Range(10,15);
			break;
		}

		// The integer range excludes its maximum, so for a car score of 50 the enemy gets 40 to
		// 59.
		int value = UnityEngine.Random.Range(carsmanager.C_CarScore-10,carsmanager.C_CarScore+10);
		MissionManager.EnemyCarScore = value;



		// x runs from 1 to 10 and the values 3, 5 and 7 lose, so the race is won 7 times in 10.
		int x = UnityEngine.Random.Range(1,11);
		
		if(x != 3 && x != 5 && x !=7)
		{
            isWin = true;
        }
		else
		{
            isWin = false;
        }
		
		MissionManager.isWin = isWin;

		CarSpecs specs = carsmanager.cars_specs[carsmanager.C_CarID];
        MissionManager.NitroStage = specs.Turbo_Stage;

        // The higher reward needs the enemy at least 6 above the player. With a score of 50, enemy
        // values 56 to 59 give 1625 and the rest give 1525.
        if (carsmanager.C_CarScore < value - 5)
        {
            MissionManager.RaceReward = 1625;
        }
		else
		{
            MissionManager.RaceReward = 1525;
        }
		
		
    MissionManager.VinylReward = specs.RewardMoney[specs.CurrentVinylIndex];

}
	/// <summary>
	/// Uses the same scoring, outcome and reward rules as PlayStreetRace, under the RankingRace
	/// type.
	/// </summary>
	public void PlayRankingRace(){

		SetRace("RankingRace");
		MissionManager.PlayerIndex = carsmanager.C_CarID;
		MissionManager.PlayerCarScore  = carsmanager.C_CarScore ;
		switch(datamanager.PlayerCurrentLevel)
		{
		case 1:
			MissionManager.EnemyCarScore = UnityEngine.Random.Range(0,5);
			break;
			
		case 2:
			MissionManager.EnemyCarScore = UnityEngine.Random.Range(5,10);
			break;
			
		case 3:
			MissionManager.EnemyCarScore = UnityEngine.Random.Range(10,15);
			break;
		}
		
		int value = UnityEngine.Random.Range(carsmanager.C_CarScore-10,carsmanager.C_CarScore+10);
		MissionManager.EnemyCarScore = value;
		
		
		
		int x = UnityEngine.Random.Range(1,11);
		
		if(x != 3 && x != 5 && x !=7)
		{
            isWin = true;
        }
		else
		{
            isWin = false;
        }
		
		MissionManager.isWin = isWin;

		CarSpecs specs = carsmanager.cars_specs[carsmanager.C_CarID];
        MissionManager.NitroStage = specs.Turbo_Stage;

        if (carsmanager.C_CarScore < value - 5)
        {
            MissionManager.RaceReward = 1625;
        }
		else
		{
            MissionManager.RaceReward = 1525;
        }
		
		
        MissionManager.VinylReward = specs.RewardMoney[specs.CurrentVinylIndex];


	}
	/// <summary>
	/// Uses the street-race rules and also takes the enemy car from the saved CurrentCriminalId,
	/// which defaults to 1.
	/// </summary>
	public void PlayMostWanted(){

		SetRace("MostWanted");
		MissionManager.EnemyIndex = PlayerPrefs.GetInt("CurrentCriminalId", 1);
		MissionManager.PlayerIndex = carsmanager.C_CarID;
		MissionManager.PlayerCarScore  = carsmanager.C_CarScore ;
		
		switch(datamanager.PlayerCurrentLevel)
		{
		case 1:
			MissionManager.EnemyCarScore = UnityEngine.Random.Range(0,5);
			break;
			
		case 2:
			MissionManager.EnemyCarScore = UnityEngine.Random.Range(5,10);
			break;
			
		case 3:
			MissionManager.EnemyCarScore = UnityEngine.Random.Range(10,15);
			break;
		}
		
		int value = UnityEngine.Random.Range(carsmanager.C_CarScore-10,carsmanager.C_CarScore+10);
		MissionManager.EnemyCarScore = value;
		
		
		
		int x = UnityEngine.Random.Range(1,11);
		
		if(x != 3 && x != 5 && x !=7)
		{
            isWin = true;
        }
		else
		{
            isWin = false;
        }
		
		MissionManager.isWin = isWin;
		
		CarSpecs specs = carsmanager.cars_specs[carsmanager.C_CarID];
        MissionManager.NitroStage = specs.Turbo_Stage;

        if (carsmanager.C_CarScore < value - 5)
        {
            MissionManager.RaceReward = 1625;
        }
		else
		{
            MissionManager.RaceReward = 1525;
        }
		
		
        MissionManager.VinylReward = specs.RewardMoney[specs.CurrentVinylIndex];
	}

/// <summary>
/// Only sets the flag and closes the popups. The player must press race again, and with a matching
/// car that needs an upgrade, this then starts a loss race instead of reopening the upgrade popup.
/// </summary>
public void NoThanks(){
	isNoUpgrade = true;
	menumanager.UpgradeReqPopUp.SetActive(false);
	menumanager.ChangeCarPopUp.SetActive(false);
}

/// <summary>
/// Works like Play(false) but also closes the upgrade popup, so the boss race starts immediately as
/// a loss.
/// </summary>
public void RaceAnyway(){

	menumanager.UpgradeReqPopUp.SetActive(false);
	MissionManager.PlayerIndex = carsmanager.C_CarID;
		MissionManager.PlayerCarScore = carsmanager.C_CarScore;
		MissionManager.EnemyIndex = level.CarsId[CurrentOponent];
		MissionManager.EnemyCarScore = level.OponentRidelvl[CurrentOponent];
		MissionManager.RaceReward = level.RaceReward[CurrentOponent];
		isWin = false;
		MissionManager.isWin = isWin;
		SetRace("BossRace");
		MissionManager.PlayerLevel = PlayerLevel;
		MissionManager.CurrentOponent = CurrentOponent;
		CarSpecs specs = carsmanager.cars_specs[carsmanager.C_CarID];
		MissionManager.NitroStage = specs.Turbo_Stage;
		MissionManager.VinylReward = specs.RewardMoney[specs.CurrentVinylIndex];
		menumanager.TopBar.SetActive(false);
		menumanager.Menues.SetActive(false);
		menumanager.Rig_Cam.SetActive(false);
		menumanager.Menu_Cam.SetActive(false);

}

/// <summary>
/// Opens the upgrade menu through RaceMenu's MyBehaviour and records in currentmenuindex that it
/// was reached from the race menu.
/// </summary>
public void UpgradeCar(){
	menumanager.UpgradeReqPopUp.SetActive(false);
	menumanager.BossRaceMenu.SetActive(false);
	menumanager.RaceMenu.GetComponent<MyBehaviour>().isToDisplay = true;
	menumanager.RaceMenu.GetComponent<MyBehaviour>().DisplayContents(menumanager.CarUpgradeMenu);
	menumanager.currentmenuindex = MenuIndex.atUpg_frm_Race;
}

/// <summary>
/// Swaps the menu camera for the rig camera before opening the garage, and records the boss-race
/// origin in currentmenuindex.
/// </summary>
public void GoToGarage(){
	
	menumanager.ChangeCarPopUp.SetActive(false);
	menumanager.BossRaceMenu.SetActive(false);
	menumanager.Menu_Cam.SetActive(false);
	menumanager.Rig_Cam.SetActive(true);
	menumanager.GarageMenu.SetActive(true);
	menumanager.currentmenuindex = MenuIndex.atGrg_frm_BossRace;
	
}
}
