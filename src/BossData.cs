using UnityEngine;

[System.Serializable]
public class BossData
{
	public bool hasBoss;
	public string bossName;
	public float hp;
	public float speed;
	// Resources.Load finds the boss's prefab by this name.
	public string prefabName;
	public Vector3 positionMoveTo;
	public Vector3 positionInit;
}
