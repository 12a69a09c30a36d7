/*
 * A character's stats, with upgrade value arrays for damage, hp and timeBullet;
 * UpgradeManager.character holds the chosen character's.
 */
using UnityEngine;

/*
 * a character's stats and their upgrades
 * */
[System.Serializable]
public class PlayerData
{
	public float SPL;
	public float SPR;
	public Sprite sprite;
	public float damage;
	public float[] damageUpgrade;
	public float hp;
	public float[] hpUpgrade;
	public float timeBullet;
	public float[] timeBulletUpgrade;
}
