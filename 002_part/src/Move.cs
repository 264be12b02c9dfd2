using UnityEngine;

public class Move : MonoBehaviour {

	public static float Speed;
	public static bool changecamera;
	public static int finishcount;
}
