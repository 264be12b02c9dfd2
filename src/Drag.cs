/*
 * Static Isbrake flag, read and set without any Drag instance.
 */
using UnityEngine;

public class Drag : MonoBehaviour {

	public static bool Isbrake;
}
