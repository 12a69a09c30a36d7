using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	// The level's kills.
	public static int numberBoat;
	public static int numberLc;
	public static int numberPlane;
	public static int numberTank;

	/// <summary>
	/// Zeroes the kills and the enemies spawned for a new level.
	/// </summary>
	public static void init()
	{
		numberBoat = 0;
		numberLc = 0;
		numberPlane = 0;
		numberTank = 0;
		Enemy.count = 0;
	}
}
