/*
 * Shows or hides the assigned headLights object and prints each switch.
 */
using UnityEngine;

public class HeadLights : MonoBehaviour {

	public GameObject headLights;

	public void SwitchOnLight(){
		headLights.SetActive(true);
		print ("Headlights on");
	}

	public void SwitchOffLight(){
		headLights.SetActive(false);
		print ("Headlights off");
	}
}
