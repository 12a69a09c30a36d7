using UnityEngine;

public class Enemy : MonoBehaviour
{
	// Enemies that came into the scene this level; ScoreManager.init zeroes it.
	public static int count;

	public float speed;
	public float healthy;
	public int score;

	void Awake()
	{
		count++;
	}
}
