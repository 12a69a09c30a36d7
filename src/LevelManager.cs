using UnityEngine;

public class LevelManager : MonoBehaviour
{
	// The level choice sets both before the level scene loads; currentLevel is 1 to 8.
	public static int currentLevel = 1;
	public static MapData map;
}
