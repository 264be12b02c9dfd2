using UnityEngine;

public class crashcheck : MonoBehaviour {

	public static bool iscrashed;

	// Each level starts with no crash from an earlier try.
	void Awake(){
		iscrashed = false;
	}
}
