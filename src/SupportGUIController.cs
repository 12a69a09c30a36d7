/*
 * Holds only a static count of supports, shared across the scene.
 */
using UnityEngine;

public class SupportGUIController : MonoBehaviour
{
	// Supports bought.
	public static int number;
}
