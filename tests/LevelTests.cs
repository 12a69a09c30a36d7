// The level's jobs, each run as the level scene joins the scripts: the scene built as the example
// builds it, the input set, game time run on the stand-in's loop, and what the game did asserted.
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
	LevelScene scene;
	// Each clone when it first appears: the time, its prefab's name, its position and posSpawn then.
	readonly List<(float time, string name, Vector3 position, Vector3 posSpawn)> seen = new List<(float, string, Vector3, Vector3)>();
	/// <summary>
	/// Holds the Transforms already recorded, so each clone enters seen once, at the first frame it
	/// is found.
	/// </summary>
	readonly HashSet<Transform> known = new HashSet<Transform>();

	static State state => GameState.instance.gameState;

	/// <summary>
	/// Clear must come first, to wipe objects, prefabs, PlayerPrefs and time. It keeps statics such
	/// as Attributes.money or levelCanPlay, so the tests set those themselves.
	/// </summary>
	void Load(string map, int level, string character = "Char0")
	{
		SceneRunner.Clear();
		seen.Clear();
		LevelScene.Choose(map, level, character);
		scene = LevelScene.Build();
	}

	/// <summary>
	/// Record always returns false, so it samples after every frame and Run goes the full time.
	/// </summary>
	void Run(float seconds) => SceneRunner.Run(seconds, Record);

	bool Record()
	{
		foreach (Transform t in Object.FindObjectsOfType<Transform>())
		{
			// The time is read after the frame has added its step, so a clone made at 12 s is
			// logged at about 12.02 s.
			if (t.name.EndsWith("(Clone)") && known.Add(t)) seen.Add((Time.time, t.name.Replace("(Clone)", ""), t.position, EnemySpawn.posSpawn));
		}
		return false;
	}

	/// <summary>
	/// First throws if the clone never came, which fails the test; the window runs from 0.05 s
	/// early to 0.1 s late.
	/// </summary>
	void At(string name, float time) => Assert.InRange(seen.First(s => s.name == name).time, time - 0.05f, time + 0.1f);

	[Fact]
	public void LevelTimelineFollowsTheMap()
	{
		Load("Seal Island", 1);
		Run(20.5f);
		At("Boat", 12);
		Assert.DoesNotContain(seen, s => s.name == "Bunker");

		Load("Tha Desert", 8);
		// Each run ends a little past the last expected event, here the boss at 90 s.
		Run(90.2f);
		At("Tank", 3);
		At("Bunker", 20);
		At("Artillery", 40);
		At("Danger", 80);
		At("Boss", 90);
		Assert.DoesNotContain(seen, s => s.name == "Boat");
	}

	[Fact]
	public void LevelOneIsWonAt90sAndLostWhenThePlayerDies()
	{
		Load("Duck Island", 1);
		Run(89.9f);
		Assert.Equal(State.Playing, state);
		// Still playing at 89.9 s and won by 90.1 s, so level 1 ends at 90 s.
		Run(0.2f);
		Assert.Equal(State.Victory, state);
		Assert.True(scene.timeCounter.PopupResult.activeSelf);
		Assert.False(scene.timeCounter.shop.activeSelf);

		Load("Duck Island", 1);
		Run(30);
		// Set to 3 only to show that a death drops it to 0.
		TimeCounter.star = 3;
		scene.player.healthy = 0;
		Run(0.1f);
		Assert.Equal(State.GameOver, state);
		Assert.Equal(0, TimeCounter.star);
		Run(14);
		// Only the members of a group already under way may still come.
		Assert.DoesNotContain(seen, s => s.time > 32.5f);
	}

	[Theory]
	// kills of 10 enemies spawned (ScorePercent adds 30; the thresholds are 60, 80 and 100), the stars
	// saved and the newest level unlocked before; the stars given, the stars saved and levelCanPlay after
	[InlineData(2, 0, 1, 1, 1, 2)]
	[InlineData(3, 3, 5, 2, 3, 5)]
	[InlineData(5, 2, 1, 3, 3, 2)]
	public void VictoryGivesStarsAndUnlocksTheNextLevel(int kills, int savedBefore, int canPlayBefore, int stars, int savedAfter, int canPlayAfter)
	{
		Load("Seal Island", 1);
		// Index 0 is Seal Island level 1 (0 * 8 + 1 - 1).
		LevelPassManager.SetStar(0, savedBefore);
		LevelPassManager.levelCanPlay = canPlayBefore;
		Run(85);
		// Kills go in at 85 s, before the 90 s end, and Enemy.count fixes the base at 10. Three
		// kills give 30 % plus 30 = 60, the first threshold, for 2 stars; two kills give 50, which
		// earns 1.
		ScoreManager.numberBoat = 1;
		ScoreManager.numberPlane = kills - 1;
		Enemy.count = 10;
		// The 5.2 s covers the 90 s end and the frame after it, in which the stars are saved.
		Run(5.2f);
		Assert.Equal(stars, TimeCounter.star);
		// The saved value keeps the higher of old and new: with 3 before and 2 given, 3 stays.
		Assert.Equal(savedAfter, LevelPassManager.GetStar(0));
		Assert.Equal(canPlayAfter, LevelPassManager.levelCanPlay);
	}

	[Fact]
	public void EnemyWavesFollowTheSchedule()
	{
		Load("Seal Island", 1);
		Run(58.7f);
		var planes = seen.Where(s => s.name.StartsWith("Plane")).ToList();
		// Each plane appears at the posSpawn of its frame, and cloning leaves the prefabs at the
		// origin.
		Assert.All(planes, s => Assert.Equal(s.posSpawn, s.position));
		Assert.All(scene.levels.GetEnemyData().enemies, e => Assert.Equal(new Vector3(), e.gameObject.transform.position));
		// Singles come every 4 s from 2 s, each followed by a group 1 s later, with none from 45.2
		// s to 49.9 s; after 45 s the groups use Plane2.
		float[] singles = { 2, 6, 10, 14, 18, 22, 26, 30, 34, 38, 42, 50, 54, 58 };
		foreach (float t in singles)
		{
			Assert.Single(planes, s => s.time > t - 0.05f && s.time < t + 0.1f);
		}
		float[] groups = { 3, 7, 11, 15, 19, 23, 27, 31, 35, 39, 43, 51, 55 };
		foreach (float t in groups)
		{
			var group = planes.Where(s => s.time > t - 0.05f && s.time < t + 2.2f).ToList();
			Assert.InRange(group.Count, 3, 4);
			Assert.All(group, s => Assert.Equal(t < 45 ? "Plane0" : "Plane2", s.name));
		}
		Assert.DoesNotContain(planes, s => s.time > 45.2f && s.time < 49.9f);
		// Item planes come every 10 s from 10.5 s, but the fifth comes at 58.5 s.
		Assert.Equal(new[] { 10.5, 20.5, 30.5, 40.5, 58.5 }, seen.Where(s => s.name == "ItemPlane").Select(s => System.Math.Round(s.time, 1)));
	}

	[Fact]
	public void PathsDrawFromTheLevelsRange()
	{
		Load("Seal Island", 1);
		Run(SceneRunner.step);
		// Level n draws from the first ranges[n-1] paths, so 400 draws must hit exactly that many
		// indexes, the top one being ranges[n-1] - 1.
		int[] ranges = { 8, 12, 15, 18 };
		for (int level = 1; level <= 4; level++)
		{
			LevelManager.currentLevel = level;
			HashSet<int> drawn = new HashSet<int>();
			for (int i = 0; i < 400; i++)
			{
				Vector3[] path = scene.paths.getPathAirLine();
				// Paths are matched by array reference, since iTweenPath registers each nodes
				// array itself.
				drawn.Add(System.Array.FindIndex(scene.paths.pathList, p => p.GetComponent<iTweenPath>().nodes == path));
				Assert.Equal(path[0], EnemySpawn.posSpawn);
			}
			Assert.Equal(ranges[level - 1], drawn.Count);
			Assert.Equal(ranges[level - 1] - 1, drawn.Max());
		}
	}

	[Fact]
	public void PlayerStatsComeFromTheCharactersUpgrades()
	{
		Attributes.number_damage_char_2 = -1;
		Attributes.number_hp_char_2 = 1;
		// Clear keeps these statics, so they are set before Load. Hp count 1 gives hpUpgrade[1] =
		// 300, bullet count 0 gives 0.25, and damage -1 keeps 10.
		Attributes.number_time_bullet_char_2 = 0;
		Load("Seal Island", 1, "Char2");
		Run(SceneRunner.step);
		Assert.Equal(10, scene.player.dam);
		Assert.Equal(300, scene.player.maxhealthy);
		Assert.Equal(300, scene.player.healthy);
		Assert.Equal(0.25f, scene.player.shotDelay);

		Load("Seal Island", 1, "Char9");
		Run(SceneRunner.step);
		Assert.Equal(1, scene.player.dam);
		Assert.Equal(100, scene.player.maxhealthy);
		Assert.Equal(0.5f, scene.player.shotDelay);
	}

	[Fact]
	public void HudShowsHealthAndMoney()
	{
		Load("Seal Island", 1);
		Attributes.money = 12345;
		Run(0.1f);
		scene.player.healthy = 50;
		Run(SceneRunner.step);
		// Health 50 of the maximum 200 fills a quarter of the bar.
		Assert.Equal(0.25f, scene.gui.health.fillAmount);
		Assert.Equal("12,345", scene.gui.textCurrentMoney.text);
	}

	[Fact]
	public void ShopSellsOnlyForTheMoney()
	{
		Load("Seal Island", 1);
		Run(0.1f);
		int rockets = NuclearGUIController.number, supports = SupportGUIController.number;
		Attributes.money = 2500;
		scene.gui.BuyRocket();
		scene.gui.BuySupport();
		scene.gui.BuyRocket();
		scene.gui.BuySupport();
		// 2500 pays for one rocket and one support, leaving 500, which is too little for the
		// second pair.
		Assert.Equal(500, Attributes.money);
		Assert.Equal(500, PlayerPrefs.GetInt("money"));
		Assert.Equal(rockets + 1, NuclearGUIController.number);
		Assert.Equal(supports + 1, SupportGUIController.number);

		scene.player.healthy = 50;
		// BuyHP does nothing with 500 to spend, nor at full health with 2000; from 50 it costs
		// 2000 and refills to 200.
		scene.gui.BuyHP();
		Assert.Equal(50, scene.player.healthy);
		Attributes.money = 2000;
		scene.player.healthy = 200;
		scene.gui.BuyHP();
		Assert.Equal(2000, Attributes.money);
		scene.player.healthy = 50;
		scene.gui.BuyHP();
		Assert.Equal(0, Attributes.money);
		Assert.Equal(200, scene.player.healthy);
	}

	[Fact]
	public void InterstitialIsRequestedAtTheStartAndAgainAtTheEnd()
	{
		Load("Seal Island", 1);
		Run(SceneRunner.step);
		InterstitialAd first = scene.ads.interstitial;
		Assert.NotNull(first);
		scene.player.healthy = 0;
		// The death should request a new interstitial, though LoadAd never loads one here.
		Run(0.1f);
		Assert.Equal(State.GameOver, state);
		Assert.NotNull(scene.ads.interstitial);
		Assert.NotSame(first, scene.ads.interstitial);
	}

	[Fact]
	public void MusicChangesWhenTheBossComes()
	{
		Load("Seal Island", 8);
		Run(SceneRunner.step);
		Assert.Equal("Level", scene.sound.audioSource.clip.name);
		Run(90.1f);
		Assert.Equal("Boss", scene.sound.audioSource.clip.name);
	}

	[Fact]
	public void EffectsRemoveThemselves()
	{
		Load("Seal Island", 1);
		Run(SceneRunner.step);
		new GameObject("Explosion").AddComponent<Explosion>().timeDes = 1;
		SomethingDie die = new GameObject("Die").AddComponent<SomethingDie>();
		die.speed = 0.1f;
		Run(0.9f);
		Assert.Single(Object.FindObjectsOfType<Explosion>());
		float y = die.transform.position.y;
		Assert.InRange(y, 4, 5);
		// Pausing freezes SomethingDie's movement but not the Explosion's removal after 1 s of
		// game time.
		GameState.instance.gameState = State.Pause;
		Run(0.2f);
		Assert.Empty(Object.FindObjectsOfType<Explosion>());
		Assert.Equal(y, die.transform.position.y);
		Run(23.7f);
		Assert.Single(Object.FindObjectsOfType<SomethingDie>());
		Run(0.3f);
		// SomethingDie should be gone between 24.8 s and 25.1 s after it was made.
		Assert.Empty(Object.FindObjectsOfType<SomethingDie>());
	}

	[Fact]
	public void MapScrollsWithGameTime()
	{
		Load("Seal Island", 1);
		Run(5);
		Assert.Equal(Time.time * scene.map.speedMap, scene.map.GetComponent<Renderer>().material.mainTextureOffset.y, 2);
	}

	[Fact]
	public void BossComesMovesAndItsDeathWinsTheLevel()
	{
		Load("Seal Island", 8);
		Run(90.1f);
		BossData data = scene.levels.GetEnemyData().boss;
		Assert.Equal(data.positionInit, seen.Single(s => s.name == "Boss").position);
		BossHealthy boss = Object.FindObjectsOfType<BossHealthy>().Single();
		Run(1);
		Assert.Equal(data.positionInit.x, boss.transform.position.x);
		// At speed 1 the boss drops about 1 unit in 1 s, straight down from (0, 8).
		Assert.InRange(boss.transform.position.y, data.positionInit.y - 1.2f, data.positionInit.y - 0.9f);
		Assert.Equal(State.Playing, state);
		boss.hp = 0;
		Run(0.1f);
		Assert.Equal(State.Victory, state);
	}

	[Theory]
	// Levels 3 and 7 are won with at least half the health (100 of 200), levels 2 and 6 when every kill
	// target of their campaign is met.
	[InlineData(3, 100, 0, State.Victory)]
	[InlineData(7, 99, 0, State.GameOver)]
	[InlineData(2, 200, 0, State.Victory)]
	[InlineData(6, 200, 1, State.GameOver)]
	public void LevelRulesDecideTheEndAt90s(int level, float healthy, int planesShort, State expected)
	{
		Load("Pira Forest", level);
		Run(85);
		scene.player.healthy = healthy;
		// Level 6 takes campaigns[1], and the others take campaigns[0].
		Campaign campaign = LevelManager.map.campaigns[level == 6 ? 1 : 0];
		ScoreManager.numberBoat = campaign.ships;
		ScoreManager.numberTank = campaign.tanks;
		ScoreManager.numberLc = campaign.bunkers;
		// Level 6 is lost one plane short, at 7 of 8.
		ScoreManager.numberPlane = campaign.planes - planesShort;
		Run(5.2f);
		Assert.Equal(expected, state);
		// The end stays once decided, though the health or the kills turn round afterwards.
		bool won = expected == State.Victory;
		scene.player.healthy = won ? 1 : 200;
		ScoreManager.numberPlane = won ? 0 : campaign.planes;
		Run(0.1f);
		Assert.Equal(expected, state);
	}
}
