/*
 * Static clickedLevel, shared by scripts and kept across scene loads.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public static int clickedLevel;
}
