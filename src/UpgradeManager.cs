using UnityEngine;

public class UpgradeManager : MonoBehaviour
{
	// The chosen character's data.
	public static PlayerData character;
}
