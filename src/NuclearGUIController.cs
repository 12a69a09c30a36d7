/*
 * Holds only a static rocket count shared across the scene.
 */
using UnityEngine;

public class NuclearGUIController : MonoBehaviour
{
	// Rockets bought.
	public static int number;
}
