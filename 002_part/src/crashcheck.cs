using UnityEngine;

public class crashcheck : MonoBehaviour {

	public static bool iscrashed;
}
