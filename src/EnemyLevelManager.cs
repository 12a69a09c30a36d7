using UnityEngine;
/*
 * enemy data of each level of this map
 * */
public class EnemyLevelManager : MonoBehaviour
{
	// One EnemiesData a level, in order.
	public EnemiesData[] levels;
	// The map's place among the maps.
	public int indexMap;

	public EnemiesData GetEnemyData()
	{
		return levels[LevelManager.currentLevel - 1];
	}

	/// <summary>
	/// The level's index over all maps, under which LevelPassManager keeps its stars.
	/// </summary>
	public int CalculateIndexLevel()
	{
		return indexMap * levels.Length + LevelManager.currentLevel - 1;
	}
}
