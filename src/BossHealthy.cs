/*
 * Sets the boss's state to STATE_DIE once hp drops to zero or below.
 */
using UnityEngine;
/*
 * the boss's health
 * */
public class BossHealthy : MonoBehaviour
{
	public const int STATE_DIE = 1;

	public float hp;
	public int state;

	void Update()
	{
		if (hp <= 0)
		{
			state = STATE_DIE;
		}
	}
}
