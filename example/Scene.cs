// The host's part: builds the game's scenes in code, as Unity would load them from its scene
// files, with the inspector values, the references and the tags that the scripts look up.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Objects marked on during one build; Load creates a new list each time, so a later load never
	/// re-enables the old ones.
	/// </summary>
	static List<GameObject> toEnable;

	public static void Load(string name)
	{
		toEnable = new List<GameObject>();
		if (name == "Loader")
			Add<Loading>("Loader", true);
		else
			Garage();
		// Awake and OnEnable run once every inspector value is set, in the order of creation.
		foreach (var gameObject in toEnable) gameObject.SetActive(true);
	}

	static void Garage()
	{
		// Tags are what lookups by FindWithTag match; the stub finds only active objects, so these
		// are findable once Load ends.
		var menus = Add<MenuManager>("MenuManager", true, "MenuManager");
		var data = Add<GameData>("GameData", true, "DataManager");
		data.menumanager = menus;
		var cars = Add<CarsManager>("CarsManager", true, "CarsManager");
		cars.C_CarName = "Coupe";
		cars.C_CarScore = 12;
		// One car per entry: Car_i gets CarLevel carLevels[i] and Turbo_Stage i, so Car_3 has
		// level 3 and turbo stage 3.
		int[] carLevels = { 1, 1, 2, 3 };
		cars.cars_specs = carLevels.Select((level, i) =>
		{
			var car = Add<CarSpecs>("Car_" + i, true);
			car.CarLevel = level;
			car.Turbo_Stage = i;
			car.RewardMoney = new[] { 100, 150 };
			return car;
		}).ToArray();
		var ads = Add<AddManager>("AddManager", true, "AdManager");
		ads.datamanager = data;
		ads.FullScreenID = "interstitial-unit";
		ads.RewardedID = "rewarded-unit";

		Add<AudioSource>("RaceNowAudio", true, "RaceNowAudio");
		var audio = Add<AudioManager>("AudioManager", true);
		audio.Fx = Add<AudioSource>("Fx", true);
		audio.Music = Add<AudioSource>("Music", true);
		audio.FxClips = Enumerable.Range(0, 6).Select(i => new AudioClip { name = "FxClips_" + i }).ToArray();
		Add<ScheduleNotifications>("ScheduleNotifications", true);
		Fill(Add<RaceTimer>("RaceTimer", true));

		menus.Menues = Make("Menues", true);
		menus.Menu_Cam = Make("Menu_Cam", true);
		// Without on, TopBar stays inactive after the load until a command turns it on, so its
		// Awake waits until then.
		var topBar = Add<TopBarBeahviour>("TopBar");
		topBar.DataManager = topBar.datamanager = data;
		topBar.carmanager = cars;
		topBar.PlayerCarNameLabel = Add<UILabel>("PlayerCarNameLabel", true).gameObject;
		topBar.PlayerCarScoreLabel = Add<UILabel>("PlayerCarScoreLabel", true).gameObject;
		topBar.levelselection = Many("levelselection", 3);
		// Tagged Gold yet inactive, so a FindWithTag for Gold returns null until it is turned on.
		topBar.GoldNotification = Make("GoldNotification", false, "Gold");
		Fill(topBar);
		menus.TopBar = topBar.gameObject;

		var boss = Add<BossRaceSubMenuBehaviour>("BossRaceMenu");
		boss.menumanager = menus;
		boss.datamanager = data;
		boss.carsmanager = cars;
		boss.OponentsSpriteHandler = Add<OponentLockBehaviour>("OponentsSpriteHandler", true);
		// Ten locks, one for each of the ten opponents a level gets from Numbers.
		boss.OponentsSpriteHandler.Locks = Many("Lock", 10);
		// Three levels of ten opponents; for level 2, opponent 4 has ride level 10*2+3*4 = 32,
		// reward 500*2+100*4 = 1400 and car id 4 % 4 = 0.
		boss.MyLevel_Details = Enumerable.Range(1, 3).Select(level => new MyBossSpecifications
		{
			Level = level,
			OponentsName = Texts("Rival " + level + "-"),
			OponentsRideName = Texts("Ride " + level + "-"),
			OponentsProfession = Texts("Profession " + level + "-"),
			OponentsDriveStyle = Texts("Style " + level + "-"),
			OponentRidelvl = Numbers(i => 10 * level + 3 * i),
			OponentsAge = Numbers(i => 25 + i),
			OponentsStrenght = Numbers(i => 40 + 5 * i),
			RaceReward = Numbers(i => 500 * level + 100 * i),
			CarsId = Numbers(i => i % carLevels.Length),
		}).ToArray();
		// Fill runs after the explicit assignments, so it only adds objects for the fields still
		// null.
		Fill(boss);
		menus.BossRaceMenu = boss.gameObject;

		var raceMenu = Add<RaceMenuBehaviour>("RaceMenu");
		Fill(raceMenu);
		menus.RaceMenu = raceMenu.gameObject;
		menus.GarageMenu = Add<MyBehaviour>("GarageMenu").gameObject;
		var upgrades = Add<MyCarUpgradeMenu>("CarUpgradeMenu");
		upgrades.gameObject.AddComponent<MyBehaviour>();
		upgrades.Upgrades = Many("Upgrades", 3);
		menus.CarUpgradeMenu = upgrades.gameObject;
		for (int i = 0; i < 3; i++)
		{
			var item = Add<UpgradeOnClick>("UpgradeItem_" + i, true);
			item.mycarupgrademenu = upgrades;
			item.MyIndex = i;
		}

		var popup = Add<VideoAddReviewPopUp>("VideoAddViewPopUp");
		popup.datamanager = data;
		popup.menumanager = menus;
		popup.adManager = ads;
		popup.Menus = menus.Menues;
		popup.GoldRewardButton = Add<UIButton>("GoldRewardButton", true).gameObject;
		popup.SilverRewardButton = Add<UIButton>("SilverRewardButton", true).gameObject;
		popup.TokenRewardButton = Add<UIButton>("TokenRewardButton", true).gameObject;
		popup.RewardMenu = Make("RewardMenu", true);
		Fill(popup);
		menus.VideoAddViewPopUp = popup.gameObject;
		// Filled last, so the menus set above are kept and only the rest, such as QuickBoostPopUp
		// and Rig_Cam, are created, inactive.
		Fill(menus);

		var popUpBack = Add<SimpleBackButton>("PopUpBackButton", true);
		popUpBack.isPopUp = true;
		// QuickBoostPopUp exists only since Fill(menus); read earlier it would be null.
		popUpBack.MyRootParent = menus.QuickBoostPopUp;
		Add<SimpleBackButton>("MenuBackButton", true).MyRootParent = menus.GarageMenu;

		var summary = Add<Summary>("Summary");
		summary.RewardCoinsGO = Many("RewardCoinsGO", 3);
		summary.PlayerCars = Many("PlayerCars", carLevels.Length);
		summary.CopCars = Many("CopCars", 3);
		Fill(summary);

		var animDelay = Add<AnimDelay>("AnimDelay");
		animDelay.gameObject.AddComponent<Animation>();
		animDelay.MyAnim = "Appear";
		animDelay.AnimAppearSpeed = 2;
		animDelay.myDelay = 0.5f;
		Add<AutoDisable>("AutoDisable").Delay = 2;
		Add<CamDisable>("CamDisable").Cam = menus.Menu_Cam;
	}

	// Made inactive, and turned on at the end of the load when on is set.
	static GameObject Make(string name, bool on = false, string tag = "Untagged")
	{
		var gameObject = new GameObject(name) { tag = tag };
		// The stub's GameObject starts active, so it is switched off before any component is
		// added, and AddComponent runs no Awake yet.
		gameObject.SetActive(false);
		if (on) toEnable.Add(gameObject);
		return gameObject;
	}

	static T Add<T>(string name, bool on = false, string tag = "Untagged") where T : Component, new()
	{
		return Make(name, on, tag).AddComponent<T>();
	}

	static GameObject[] Many(string name, int count)
	{
		// Named name_0 to name_{count-1} and never put in toEnable, so they stay off.
		return Enumerable.Range(0, count).Select(i => Make(name + "_" + i)).ToArray();
	}

	// Each GameObject field left empty gets an object named after it, each UILabel field a label.
	static void Fill(Component component)
	{
		// Only fields still null get one: GameObjects come out inactive and named like the field,
		// as Rig_Cam, while labels are active.
		foreach (var field in component.GetType().GetFields())
			if (field.GetValue(component) == null && field.FieldType == typeof(GameObject))
				field.SetValue(component, Make(field.Name));
			else if (field.GetValue(component) == null && field.FieldType == typeof(UILabel))
				field.SetValue(component, Add<UILabel>(field.Name, true));
	}

	static string[] Texts(string prefix)
	{
		// Ten strings from prefix followed by 0 to 9, as Rival 1-0 to Rival 1-9.
		return Numbers(i => i).Select(i => prefix + i).ToArray();
	}

	static int[] Numbers(Func<int, int> value)
	{
		// Ten values, value(0) to value(9); all boss arrays have this length.
		return Enumerable.Range(0, 10).Select(value).ToArray();
	}
}
