using UnityEngine;

/*
 * one level's enemies and boss
 * */
public class EnemiesData : ScriptableObject
{
	public EnemyInfoData[] enemies;
	public BossData boss;
}
