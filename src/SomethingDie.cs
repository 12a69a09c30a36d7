/*
 * Moves its object up by speed each frame while the game is running, and destroys the object after
 * 25 seconds.
 */
using UnityEngine;

public class SomethingDie : MonoBehaviour {

	private	float currentTime;

	public float speed;

	// Use this for initialization
	void Start () {

		currentTime = 0;
	}
	
	// Update is called once per frame
	void Update () {

		if((GameState.instance.gameState != State.Pause) && ((GameState.instance.gameState != State.GameOver)&&(GameState.instance.gameState != State.Victory)))
		{
			Vector2 pos = transform.position;
			pos.y += speed;
			
			transform.position = pos;
		}
		if(currentTime>=25)
		{
			Destroy(gameObject);
		}
		
		// The time is added outside the state check, so it advances whatever the game state is.
		currentTime += Time.deltaTime;
	}
}
