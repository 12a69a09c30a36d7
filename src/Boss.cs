/*
 * Clones the named prefab at positionInit with the given hp. bossUpdate then moves it straight
 * toward positionMoveTo at speed units a second. state reads its BossHealthy, so create must come
 * first.
 */
using UnityEngine;
/*
 * the boss in the scene, moved by TimeCounter
 * */
public class Boss
{
	private GameObject boss;
	private BossHealthy healthy;
	private float speed;
	private Vector3 positionMoveTo;

	public int state
	{
		get { return healthy.state; }
	}

	public void create(float hp, float speed, string prefabName, Vector3 positionMoveTo, Vector3 positionInit)
	{
		this.speed = speed;
		this.positionMoveTo = positionMoveTo;
		boss = Object.Instantiate(Resources.Load(prefabName), positionInit, Quaternion.identity) as GameObject;
		healthy = boss.GetComponent<BossHealthy>();
		healthy.hp = hp;
	}

	// Called each FixedUpdate.
	public void bossUpdate()
	{
		boss.transform.position = Vector3.MoveTowards(boss.transform.position, positionMoveTo, speed * Time.deltaTime);
	}
}
