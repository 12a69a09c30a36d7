/*
 * One enemy kind of a level, with its prefab, speed, health and score.
 */
using UnityEngine;

[System.Serializable]
public class EnemyInfoData
{
	// The enemy's prefab.
	public GameObject gameObject;
	public float speed;
	public float healthy;
	public int score;
}
