// The PlayerPrefs keys.
public class gameEnum {

	public static string LevelsUnlocked = "LevelsUnlocked";
	public static string Money = "Money";
}
