/*
 * Picks a random enemy path from pathList, allowing more of the list at higher levels, and
 * publishes both its node array and its first node for EnemySpawn.
 */
using UnityEngine;
/*
 * Select random enemy path
 * */
public class PathController : MonoBehaviour
{
	public static PathController instance;
	
	public GameObject[] pathList;
	public static Vector3[] path;
	int random;

	void Awake()
	{
		instance = this;
	}
	
	void Start()
	{
		
	}

	public Vector3[] getPathAirLine()
	{
		//set path random
		if(LevelManager.currentLevel == 1)
		{
			// Level 1 uses entries 0 to 7, so pathList needs at least 8, 12, 15 and 18 entries for
			// levels 1 to 4.
			random=Random.Range(0,8);
		}
		else
		if(LevelManager.currentLevel == 2)
		{
			random=Random.Range(0,12);
		}
		else
		if(LevelManager.currentLevel == 3)
		{
			random=Random.Range(0,15);
		}
		else
		if(LevelManager.currentLevel == 4)
		{
			random=Random.Range(0,18);
		}


		// EnemySpawn reads posSpawn right after this call, so the spawn point matches the chosen
		// path.
		EnemySpawn.posSpawn=pathList[random].GetComponent<iTweenPath>().nodes[0];
		
		//get path with path name
		path = iTweenPath.GetPath(pathList[random].name);
		return path;
	}
	
	void Update()
	{
		
	}
}
