using UnityEngine;

public class Move : MonoBehaviour {

	public static float Speed;
	public static bool changecamera;
	public static int finishcount;

	// Each level starts with nothing counted from an earlier try.
	void Awake(){
		finishcount = 0;
	}
}
