// Does Unity's part for the level scene: builds it with its fields wired as the scripts expect, as Unity
// would load it, with small placeholder data and blank art. Used by Program and by the tests.
using UnityEngine;
using UnityEngine.UI;

public class LevelScene
{
	/// <summary>
	/// Build looks a map up here by name as indexMap, so this order fixes every saved star index; a
	/// name not listed gives -1.
	/// </summary>
	public static readonly string[] mapNames = { "Seal Island", "Bird Small Island", "Polar Bears Island", "Caribbean Bay", "Duck Island", "Ice Death", "Pira Forest", "Death Lake", "Tha Desert", "Shark Peninsula" };

	public TimeCounter timeCounter;
	public EnemyLevelManager levels;
	public PathController paths;
	public PlayerController player;
	public GUIController gui;
	public GoogleMobileAdsDemoScript ads;
	public SoundBackgroundManager sound;
	public GamePlayController map;

	/// <summary>
	/// What the menus set before the level scene loads.
	/// </summary>
	public static void Choose(string mapName, int level, string character)
	{
		// Both campaigns are filled, since MapData reads campaigns[0] for level 2 and campaigns[1]
		// for level 6.
		LevelManager.map = new MapData
		{
			mapName = mapName,
			campaigns = new[]
			{
				new Campaign { ships = 2, tanks = 0, bunkers = 1, planes = 5 },
				new Campaign { ships = 3, tanks = 2, bunkers = 2, planes = 8 }
			}
		};
		LevelManager.currentLevel = level;
		Attributes.currentPlayer = character;
		// Upgrade counts index these arrays, and -1 keeps the base value: the tests expect Char2
		// with hp count 1 and bullet count 0 to get maxhealthy 300 and shotDelay 0.25, with damage
		// staying 10.
		UpgradeManager.character = new PlayerData
		{
			SPL = 1, SPR = 1, sprite = new Sprite(),
			damage = 10, damageUpgrade = new float[] { 12, 14, 16 },
			hp = 200, hpUpgrade = new float[] { 250, 300, 350 },
			timeBullet = 0.3f, timeBulletUpgrade = new float[] { 0.25f, 0.2f, 0.15f }
		};
	}

	/// <summary>
	/// Choose must run first, because the level lookup below reads LevelManager.map.mapName.
	/// </summary>
	public static LevelScene Build()
	{
		LevelScene s = new LevelScene();

		// Prefabs sit outside the scene and only their clones run; the level data below points at
		// these planes directly.
		GameObject[] planes = { Prefab<Enemy>("Plane0"), Prefab<Enemy>("Plane1"), Prefab<Enemy>("Plane2") };
		// Made here so that the later Resources.Load("Danger") finds it.
		Prefab<Explosion>("Danger").GetComponent<Explosion>().timeDes = 3;
		Prefab<BossHealthy>("Boss");

		GameObject player = new GameObject("Player");
		s.player = player.AddComponent<PlayerController>();
		player.AddComponent<SpriteRenderer>();
		// These are the base stats; the tests expect them to stay for a character that matches
		// none, such as Char9.
		s.player.maxhealthy = 100;
		s.player.dam = 1;
		s.player.shotDelay = 0.5f;
		new GameObject("GameController").AddComponent<GameController>().player = s.player;
		new GameObject("GameState").AddComponent<GameState>();
		GameObject map = new GameObject("Map");
		s.map = map.AddComponent<GamePlayController>();
		map.AddComponent<Renderer>();

		GameObject levelManager = new GameObject("EnemyLevelManager");
		s.levels = levelManager.AddComponent<EnemyLevelManager>();
		s.levels.indexMap = System.Array.IndexOf(mapNames, LevelManager.map.mapName);
		// There are eight levels, for currentLevel 1 to 8; CalculateIndexLevel multiplies indexMap
		// by this length, so Tha Desert (index 8) at level 8 saves under 8 * 8 + 7 = 71.
		s.levels.levels = new EnemiesData[8];
		for (int level = 1; level <= 8; level++)
		{
			EnemiesData data = new EnemiesData { name = "Level " + level, enemies = new EnemyInfoData[planes.Length] };
			for (int i = 0; i < planes.Length; i++)
			{
				// Plane i gets speed 1 + i, health 10(i + 1) and score 100(i + 1), so Plane2 has
				// speed 3, health 30 and score 300.
				data.enemies[i] = new EnemyInfoData { gameObject = planes[i], speed = 1 + i, healthy = 10 * (i + 1), score = 100 * (i + 1) };
			}
			bool boss = level == 3 || level == 7 || level == 8;
			// The boss is cloned at (0, 8) and slides to (0, 3); at speed 1 that takes 5 s.
			data.boss = new BossData { hasBoss = boss, bossName = "Boss", hp = 500, speed = 1, prefabName = "Boss", positionMoveTo = new Vector3(0, 3), positionInit = new Vector3(0, 8) };
			// Stored at level - 1 because GetEnemyData reads levels[currentLevel - 1].
			s.levels.levels[level - 1] = data;
		}

		GameObject pathController = new GameObject("PathController");
		s.paths = pathController.AddComponent<PathController>();
		s.paths.pathList = new GameObject[18];
		for (int i = 0; i < 18; i++)
		{
			s.paths.pathList[i] = new GameObject("Path" + i);
			// Path i enters at (i-9, 10), crosses (i-9, 0) and leaves mirrored at (9-i, -10); path
			// 0, for example, runs from (-9, 10) to (9, -10).
			s.paths.pathList[i].AddComponent<iTweenPath>().nodes = new[] { new Vector3(i - 9, 10), new Vector3(i - 9, 0), new Vector3(9 - i, -10) };
		}

		// One object carries the air spawner, the boat spawner and a Tank idle spawner, and
		// TimeCounter gets it as spawnn.
		GameObject spawner = Spawner("Spawn", "Tank");
		EnemySpawn spawn = spawner.AddComponent<EnemySpawn>();
		spawn.enemyLevelManger = levelManager;
		spawn.enemyItem = Prefab<Enemy>("ItemPlane");
		spawn.SelectAirLine = pathController;
		spawner.AddComponent<EnemyBoatController>().enemyBoat = Prefab<Enemy>("Boat");

		GameObject gui = new GameObject("GUI");
		s.gui = gui.AddComponent<GUIController>();
		s.gui.health = new GameObject("Health").AddComponent<Image>();
		s.gui.textCurrentMoney = new GameObject("Money").AddComponent<Text>();
		s.ads = new GameObject("Ads").AddComponent<GoogleMobileAdsDemoScript>();
		GameObject sound = new GameObject("Sound");
		s.sound = sound.AddComponent<SoundBackgroundManager>();
		s.sound.audioSource = sound.AddComponent<AudioSource>();
		// This order follows SetAudioClip's indexes: 1 plays Level and 2 plays Boss.
		s.sound.clips = new[] { new AudioClip { name = "Menu" }, new AudioClip { name = "Level" }, new AudioClip { name = "Boss" } };

		s.timeCounter = new GameObject("TimeCounter").AddComponent<TimeCounter>();
		s.timeCounter.enemyLevelManger = levelManager;
		s.timeCounter.starData = new StarData { star = new[] { 60, 80, 100 } };
		s.timeCounter.PopupResult = new GameObject("PopupResult");
		// Hidden until the level ends; the tests check that it shows on victory.
		s.timeCounter.PopupResult.SetActive(false);
		s.timeCounter.shop = new GameObject("Shop");
		s.timeCounter.spawnn = spawner;
		s.timeCounter.tank = Spawner("TankSpawn", "Tank");
		s.timeCounter.loCot = Spawner("BunkerSpawn", "Bunker");
		s.timeCounter.phao = Spawner("ArtillerySpawn", "Artillery");
		s.timeCounter.danger = Resources.Load("Danger") as GameObject;
		s.timeCounter.maps = new[] { LevelManager.map };
		s.timeCounter._AdsCall = s.ads;
		return s;
	}

	// A prefab, kept only to be cloned, with its one component.
	static GameObject Prefab<T>(string name) where T : Component, new()
	{
		// Removed from the scene list, so the prefab itself never awakes or updates.
		GameObject g = SceneRunner.Prefab(new GameObject(name));
		g.AddComponent<T>();
		return g;
	}

	// A ground spawner with its enemy's prefab.
	static GameObject Spawner(string name, string enemy)
	{
		GameObject g = new GameObject(name);
		// A prefab already registered under that name is reused, so Spawn and TankSpawn clone one
		// Tank prefab; otherwise a new prefab is made.
		g.AddComponent<EnemyIdleController>().enemyIdle = Resources.Load(enemy) as GameObject ?? Prefab<Enemy>(enemy);
		return g;
	}
}
