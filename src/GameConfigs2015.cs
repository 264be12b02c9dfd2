// What was asked for before sign-in, to be shown once it succeeds.
public class GameConfigs2015 {

	public static bool ShowAchievementsOnSignIn;
	public static bool ShowLeaderBoardsOnSignIn;
	public static bool ShowSavedGamessOnSignIn;
}
