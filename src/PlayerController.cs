using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public static PlayerController instance;
	// True once healthy reaches 0; TimeCounter then ends the level.
	public static bool isDead;

	public float healthy;
	public float maxhealthy;
	public float dam;
	public float shotDelay;
	public float spL;
	public float spR;

	void Awake()
	{
		instance = this;
		isDead = false;
	}

	void Start()
	{
		// Full health, at the maxhealthy that GameController loaded in its Awake.
		healthy = maxhealthy;
	}

	void Update()
	{
		if (healthy <= 0)
		{
			isDead = true;
		}
	}
}
