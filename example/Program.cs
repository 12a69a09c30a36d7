// The start: sets what the menus set, builds the level scene and runs it on the stand-in's loop until
// the level is won or lost, or for 150 s of game time.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.WriteLine("usage: dotnet run --project example -- \"<map name>\" <level 1-8> [Char0..Char3]");
			return;
		}
		LevelScene.Choose(args[0], int.Parse(args[1]), args.Length > 2 ? args[2] : "Char0");
		LevelScene scene = LevelScene.Build();
		SceneRunner.Run(150, () => GameState.instance.gameState != State.Playing);
		// One more frame: TimeCounter saves the stars in the Update after the level ends.
		SceneRunner.Frame();
		Console.WriteLine("in the scene: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Transform>()
			.GroupBy(t => t.name).Where(g => g.Key.EndsWith("(Clone)")).Select(g => g.Count() + " " + g.Key)));
		Console.WriteLine("game time: " + Time.time.ToString("0.00") + " s, state: " + GameState.instance.gameState
			+ ", stars: " + TimeCounter.star + ", saved stars: " + LevelPassManager.GetStar(scene.levels.CalculateIndexLevel())
			+ ", levelCanPlay: " + LevelPassManager.levelCanPlay);
	}
}
