/*
 * Clones the boat prefab here at once, then every 6 s, from StartSpawnEnemyBoat until
 * StopSpawnEnemyBoat cancels it.
 */
using UnityEngine;
/*
 * spawn boats at this position
 * */
public class EnemyBoatController : MonoBehaviour
{
	public GameObject enemyBoat;

	void SpawnEnemyBoat()
	{
		Instantiate(enemyBoat, transform.position, transform.rotation);
	}

	public void StartSpawnEnemyBoat()
	{
		InvokeRepeating("SpawnEnemyBoat", 0.0f, 6.0f);
	}

	public void StopSpawnEnemyBoat()
	{
		CancelInvoke("SpawnEnemyBoat");
	}
}
