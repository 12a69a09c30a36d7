/*
 * Holds one static death flag and no behaviour of its own.
 */
using UnityEngine;

public class PresidentController : MonoBehaviour
{
	public static bool isDead;
}
