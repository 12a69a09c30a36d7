/*
 * Removes its own object timeDes seconds after it starts.
 */
using UnityEngine;
/*
 * animation effect
 * */
public class Explosion : MonoBehaviour {

	public float timeDes;

	void Start()
	{
		Destroy (gameObject, timeDes);
	}
}
