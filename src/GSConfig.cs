/*
 * Connects game progress to Google Play Game Services through the Prime31 plugin. Awake subscribes
 * to the sign-in events and OnDisable removes those handlers. Start loads the saved collection
 * counts or stores a default array. Each Show method opens its screen when the player is signed
 * in; otherwise it sets a pending flag and starts sign-in, and the success handler opens every
 * screen whose flag is set. Achievements are unlocked from BestScore, and progress is saved as a
 * snapshot.
 */
using UnityEngine;
using Prime31;

public class GSConfig : MonoBehaviour
{
	
	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
	
	public static string[] Ach_all = new string[0];
	public static bool isSignG = false;
	private static GSConfig obj;
	/// <summary>
	/// Eighteen counters, all zero until Start replaces them with the stored array.
	/// </summary>
	public static int[] objCollectList = new int[18];
	public static int[] UnlockAchievementLevel = new int[]{ 5,10,20,40,50,75,90,101,125,150};
	public static int[] UnlockAchievementPowerups = new int[]{ 50,75,50,5,75};
	public static int[] UnlockAchievementUseBoosters = new int[]{ 1,3,4,1,4};

	#region Functions

	void Awake()
	{
		obj = this;
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += HandleAuthenticationFailedEvent;
	}

	// Use this for initialization
	void Start () 
	{
		Debug.Log ("------- GSCOnfig start::"+objCollectList.Length);
		print ("------- GSCOnfig start 11::"+objCollectList.Length);
		// A stored array of length zero counts as no data, so the default is written back and
		// later reads find it.
		if (PlayerPrefsX.GetIntArray ("objCollectedCount").Length > 0) 
		{ 
			Debug.Log ("--GSConfig already have data");
			objCollectList = PlayerPrefsX.GetIntArray ("objCollectedCount");
		} 
		else 
		{ 
			Debug.Log ("--GSConfig don't have data");
			PlayerPrefsX.SetIntArray ("objCollectedCount", objCollectList);
		} 
		print ("------- GSCOnfig start 22::"+objCollectList.Length);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnDisable()
	{
		// Removes the same handlers Awake added, so the static events stop calling this component
		// after it is disabled.
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= HandleAuthenticationFailedEvent;
	}
	
	#region Google play event listeners
	
	void authenticationSucceededEvent(string param)
	{
		// The pending flags checked next are set by ShowAchievements, ShowLeaderBoard and
		// ShowSavedGames when they had to start sign-in.
		isSignG = true;
		// What was asked for before sign-in is shown now.
		if (GameConfigs2015.ShowAchievementsOnSignIn) ShowAchievements();
		if (GameConfigs2015.ShowLeaderBoardsOnSignIn) ShowLeaderBoard();
		if (GameConfigs2015.ShowSavedGamessOnSignIn) ShowSavedGames();
	}
	
	void HandleAuthenticationFailedEvent(string param)
	{
		Debug.Log ("Sign in failed GPG");
		isSignG = false;
	}
	
	#endregion
	
	public static void CheckAchievments()
	{
		
		// Thresholds are cumulative: a BestScore of 65 passes 10, 30 and 60, so ACH_1 to ACH_3 are
		// unlocked again on every call.
		if (gameConfigs.ForMobile) {
			if (PlayerPrefs.GetInt("BestScore") >= 10) {
				
				PlayGameServices.unlockAchievement (ACH_1, true);
			}
			if (PlayerPrefs.GetInt("BestScore") >= 30) {
				
				PlayGameServices.unlockAchievement (ACH_2, true);
			}
			if (PlayerPrefs.GetInt("BestScore") >= 60) {
				
				PlayGameServices.unlockAchievement (ACH_3, true);
			}
			if (PlayerPrefs.GetInt("BestScore") >= 100) {
				
				PlayGameServices.unlockAchievement (ACH_4, true);
			}
			if (PlayerPrefs.GetInt("BestScore") >= 200) {
				
				PlayGameServices.unlockAchievement (ACH_5, true);
			}
			
		}
	}

	public static void ShowAchievements()
	{
		if (PlayGameServices.isSignedIn ()) 
		{
			
			// Clearing the flag keeps a later sign-in success from reopening this screen.
			GameConfigs2015.ShowAchievementsOnSignIn=false;
			PlayGameServices.showAchievements();
			
		} else 
		{
			GameConfigs2015.ShowAchievementsOnSignIn=true;
			PlayGameServices.authenticate();
		}
	}

	public static void ShowLeaderBoard()
	{
		
		if (PlayGameServices.isSignedIn ()) 
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn=false;
			PlayGameServices.showLeaderboard (LeaderBoardID);
			
		}
		else {
			GameConfigs2015.ShowLeaderBoardsOnSignIn=true;
			PlayGameServices.authenticate();
		}
	}
	
	public static void checkResqueAndBlockersAchievements()
	{
		
	}

	
	public static void ShowSavedGames()
	{

		if (PlayGameServices.isSignedIn ()) 
		{
			
			GameConfigs2015.ShowSavedGamessOnSignIn=false;
			// Lists up to five snapshots with creation and deletion turned off, then loads the
			// snapshot under the key that SaveMyDataSavedGames writes.
			PlayGameServices.showSnapshotList(5, "Saved Game Progress..", allowCreation: false, allowDelete: false);
			PlayGameServices.loadSnapshot("trainsimSavedKey");
			
		} else 
		{
			GameConfigs2015.ShowSavedGamessOnSignIn=true;
			PlayGameServices.authenticate();
		}
		
	}
	
	public static void SaveMyDataSavedGames()
	{
		// Payload is distance, coins and gems joined by underscores, e.g. 1200_350_4; each missing
		// key reads as 1, so an empty save gives 1_1_1.
		string newData = PlayerPrefs.GetInt("bestDistance",1) + "_"+PlayerPrefs.GetInt("totalCoins",1) + "_"+PlayerPrefs.GetInt("totalGems",1);
		byte[] dataBytes = System.Text.Encoding.UTF8.GetBytes (newData);
		PlayGameServices.saveSnapshot ("trainsimSavedKey", true, dataBytes, 
		                               PlayerPrefs.GetInt("bestDistance",1)+" Best Distance, "+ PlayerPrefs.GetInt("totalCoins",1)+" Coins, " + PlayerPrefs.GetInt("totalGems",1) + " Total Gems", 
		                               GPGSnapshotConflictPolicy.MostRecentlyModified);

	}

	#endregion
}
