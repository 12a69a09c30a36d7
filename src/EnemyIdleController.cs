/*
 * Clones the ground enemy prefab here at once, then every 5 s, from StartSpawnidleEnemy until
 * StopSpawnidleEnemy cancels it.
 */
using UnityEngine;
/*
 * spawn a ground enemy at this position
 * */
public class EnemyIdleController : MonoBehaviour
{
	public GameObject enemyIdle;

	void SpawnidleEnemy()
	{
		Instantiate(enemyIdle, transform.position, transform.rotation);
	}

	public void StartSpawnidleEnemy()
	{
		InvokeRepeating("SpawnidleEnemy", 0.0f, 5.0f);
	}

	public void StopSpawnidleEnemy()
	{
		CancelInvoke("SpawnidleEnemy");
	}
}
