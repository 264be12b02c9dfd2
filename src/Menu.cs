/*
 * Static islevelcomplete and Trainnumber, kept across scene loads.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public static bool islevelcomplete;
	public static int Trainnumber;
}
