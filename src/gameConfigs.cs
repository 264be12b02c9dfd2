using UnityEngine;

public class gameConfigs : MonoBehaviour {

	public static gameConfigs mee;
	// The game is built for phones.
	public static bool ForMobile = true;
	public static string INGAME_page = "INGAME_page";
	public static string LEVELFAIL_page = "LEVELFAIL_page";

	void Awake(){
		mee = this;
	}

	// Hands the ad action for a page on to the device, as the fail screen does.
	public void runActions(string page, int position){
		print ("runActions " + page + " " + position);
		AndroidJavaClass cls_Unity = new AndroidJavaClass("com.example.passmsg.MainActivity");
		cls_Unity.CallStatic("GPLUS", "true");
	}
}
