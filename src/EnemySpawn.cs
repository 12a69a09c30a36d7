/*
 * Spawns enemies from the level's EnemiesData on a timed schedule. Each spawn first asks
 * PathController to pick a path, and that call writes the path's first node into the static
 * posSpawn. CreateEnemyWithType then creates and configures the enemy and keeps it in the static
 * enemy field, and the caller moves it to posSpawn. ScheduleSpawn runs two difficulty phases
 * through Invoke timers, and StopSpawnEnermy cancels all three repeating spawners.
 */
using UnityEngine;
using System.Collections;
/*
 * spawn enemy by Enemies data
 * */
public class EnemySpawn : MonoBehaviour
{
	//level
	public GameObject enemyLevelManger;

	public GameObject enemyItem;
	public static Vector3 posSpawn;
	public static GameObject enemy;
	public GameObject SelectAirLine;
	public void CreateEnemyGroup(GameObject enemyType, Vector3[] path, int ammount)
	{
		// Each group member appears 0.7 seconds after the previous one.
		StartCoroutine(CreateEnemyGroupCoroutine(enemyType, path, ammount, 0.7f));
	}

	IEnumerator CreateEnemyGroupCoroutine(GameObject enemyType, Vector3[] path, int ammount, float delay)
	{
		SelectAirLine.GetComponent<PathController>().getPathAirLine();
		// The integer Random.Range excludes its upper bound, so with _minType 0 and _maxType 3 the
		// type is 0, 1 or 2; it is drawn once per group, so every member shares it.
		int type = Random.Range (_minType, _maxType);
		for (int i = 0; i < ammount; i++)
		{
			ListEnemy(type);
			enemy.transform.position = posSpawn;
			yield return new WaitForSeconds(delay);
		}
	}

	public void ActionCreateEnemyGroup()
	{
		// Gives 3 or 4, because the integer upper bound is exclusive.
		int amount = Random.Range(3,5);
		CreateEnemyGroup(enemy, PathController.path, amount);
	}

	void RepeatCreateEnemyGroup()
	{
		InvokeRepeating("ActionCreateEnemyGroup", 3.0f, 4.0f);
	}

	/*
	 * Spawn enemy item
	 * */
	public void SpawnEnemyItem()
	{
		SelectAirLine.GetComponent<PathController>().getPathAirLine();
		GameObject item = Instantiate (enemyItem);

		// Items get a fixed speed of 2 rather than a value from EnemiesData.
		item.GetComponent<Enemy>().speed = 2.0f;
		item.transform.position = posSpawn;
	}

	public void StartSpawnEnemyitem()
	{
		InvokeRepeating("SpawnEnemyItem", 10.5f, 10.0f);
	}

	public void SpawnEnemy()
	{
		EnemiesData enemiesData = enemyLevelManger.GetComponent<EnemyLevelManager> ().GetEnemyData ();

		SelectAirLine.GetComponent<PathController>().getPathAirLine ();



		// Plain spawns may pick any entry, whatever the current phase's type range is.
		int type = Random.Range (0, enemiesData.enemies.Length);

		ListEnemy (type);


		enemy.transform.position = posSpawn;
	}

	public void CreateEnemyWithType(int type){
		EnemiesData enemiesData = enemyLevelManger.GetComponent<EnemyLevelManager> ().GetEnemyData ();

		// type must be a valid index into enemies.
		EnemyInfoData data = enemiesData.enemies [type];

		// The new enemy is kept in the static enemy field, where the callers place it at posSpawn.
		enemy = Instantiate (data.gameObject);

		Enemy enemyComponent = enemy.GetComponent<Enemy> ();

		enemyComponent.speed = data.speed;
		enemyComponent.healthy = data.healthy;
		enemyComponent.score = data.score;
	}

	public void StartSpawnEnemy()
	{
		InvokeRepeating("SpawnEnemy", 2.0f, 4.0f);
	}
	/*
	 * stop spawn enemy
	 * */
	public void StopSpawnEnermy()
	{
		CancelInvoke("SpawnEnemy");
		CancelInvoke("SpawnEnemyItem");
		CancelInvoke("ActionCreateEnemyGroup");
	}

	int _minType;
	int _maxType;

	void Difficult()
	{
		EnemiesData enemiesData = enemyLevelManger.GetComponent<EnemyLevelManager> ().GetEnemyData ();

		_minType = 0;
		// The first phase uses only the lower half of the list: 7 entries give _maxType 3, so
		// types 0 to 2.
		_maxType = enemiesData.enemies.Length/2;

		StartSpawnEnemy ();
		StartSpawnEnemyitem();
		RepeatCreateEnemyGroup();
	}

	void IncreaseDifficult()
	{
		EnemiesData enemiesData = enemyLevelManger.GetComponent<EnemyLevelManager> ().GetEnemyData ();

		// The second phase draws types from index 2 up to the last entry.
		_minType = 2;
		_maxType = enemiesData.enemies.Length;

		StartSpawnEnemy ();
		StartSpawnEnemyitem();
		RepeatCreateEnemyGroup();
	}

	public void ScheduleSpawn() {

		Difficult ();

		// Timeline: phase one runs from 0 to 45 s, then there is a 3 s gap, and phase two runs
		// from 48 to 80 s; each stop cancels the repeating invokes the phase started.
		Invoke ("StopSpawnEnermy", 45);

		Invoke ("IncreaseDifficult", 48);

		Invoke ("StopSpawnEnermy", 80);
	}

	public void ListEnemy(int type)
	{
		Debug.Log(LevelManager.currentLevel + " current level");

		CreateEnemyWithType (type);
	}
	
}
