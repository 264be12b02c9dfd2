/*
 * Runs the level-complete screen when its scene starts. Start advances the persisted unlock
 * counter and schedules an ad and the video button. When the PlayerPrefs flags say the level was
 * completed and not failed, it also scales and animates the result panel, pays a cash reward based
 * on Leveltarget.mee's score and finish time, and saves it. After that, Update shows the stored
 * money every frame and sends each mouse-down to clickcontrol, which hit-tests the Next, Share and
 * Restart textures by screen rect. State passes between scenes through PlayerPrefs keys and static
 * fields on LevelSelection, Leveltarget and Menu.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Levelcomplete : MonoBehaviour
{
    public Transform Levelgroup;
    public GUITexture runrun3d2Gui;
    private static string subject = "Indian Train Racing 2017";
    private static string body = "https://play.google.com/store/apps/details?id=com.example.trainracing";
    private GameObject Levelscore, Totalscore, Cash;
    public GameObject VideoBtn;
    private float buildTexPageWidth = 1280f;
    private float buildTexPageHeight = 800f;

    void Start()
    {
       Invoke("MakeVideoBtnTrue", 1.5f);

        // Raises the unlock count by one when the level just played is at or past it; the clamp at
        // the end of Start caps it, e.g. a count of 10 becomes 11 here and then 10 again.
        if (LevelSelection.clickedLevel >= PlayerPrefs.GetInt("unlockLevels"))
        {
            PlayerPrefs.SetInt("unlockLevels", PlayerPrefs.GetInt("unlockLevels") + 1);

        }
        Invoke("Showad", 0.64f);
        Totalscore = GameObject.Find("Totalscore");
        // Levelfail writes isLevelFailed as "true", so a failed run skips the reward branch and
        // only the unlock, ad and time-scale steps run.
        if (PlayerPrefs.GetString("isLevelCompleted") == "true" && PlayerPrefs.GetString("isLevelFailed") == "false")
        {
            GetComponent<AudioSource>().Play();

            Levelscore = GameObject.Find("Levelscore");
            Cash = GameObject.Find("Cash");

            foreach (Transform item in Levelgroup)
            {
                // buttoncalculations sets the static divisors from each texture's own inset
                // against a 1280x720 reference, and the next line sizes the texture from them;
                // every child of Levelgroup must carry a GUITexture.
                Guitexscale.buttoncalculations(item.GetComponent<GUITexture>().pixelInset.width, item.GetComponent<GUITexture>().pixelInset.height, 1280f, 720f);
                item.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, (Screen.width / Guitexscale.widthdivisor), (Screen.width / Guitexscale.heightdivisor));

            }
           
            // Each tween starts after a 0.1–0.15 s delay, so the panel slides in just after the
            // scene appears; the y targets are fractions of the screen.
            iTween.FadeTo(GameObject.Find("Bg").gameObject, iTween.Hash("alpha", 0.5, "time", 0.1f, "delay", 0.1, "easetype", "easeInExpo"));
            iTween.MoveTo(GameObject.Find("Next").gameObject, iTween.Hash("y", 0.08, "time", 0.1, "delay", 0.15, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Share").gameObject, iTween.Hash("y", 0.08, "time", 0.1, "delay", 0.15, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Restart").gameObject, iTween.Hash("y", 0.08, "time", 0.1, "delay", 0.15, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Scorepopup").gameObject, iTween.Hash("y", 0.03, "time", 0.1, "delay", 0.15, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Gametext").gameObject, iTween.Hash("y", 0.67, "time", 0.1, "delay", 0.15, "easetype", "easeOutExpo"));
            iTween.MoveTo(runrun3d2Gui.gameObject, iTween.Hash("y", 0.38, "time", 0.1, "delay", 0.15, "easetype", "easeOutExpo"));
            GameObject.Find("Bg").GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height);

            iTween.MoveTo(Levelscore, iTween.Hash("x", 0.4, "time", 0.1, "delay", 0.1, "easetype", "easeOutExpo"));
            iTween.MoveTo(Totalscore, iTween.Hash("x", 0.4, "time", 0.1, "delay", 0.1, "easetype", "easeOutExpo"));
            iTween.MoveTo(Cash, iTween.Hash("x", 0.4, "time", 0.1, "delay", 0.1, "easetype", "easeOutExpo"));

            // Font size follows screen width, e.g. 1280 pixels wide gives 25.
            Levelscore.GetComponent<GUIText>().fontSize = Screen.width / 50;
            Totalscore.GetComponent<GUIText>().fontSize = Screen.width / 50;
            Cash.GetComponent<GUIText>().fontSize = Screen.width / 50;

            Levelscore.GetComponent<GUIText>().text = "" + Leveltarget.mee.Levelscore;
            // This second unlock counter grows only when the level just finished equals its stored
            // value, so replaying an older level adds nothing.
            if (Leveltarget.currentlevel == PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
            { PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + 1); }
			
            float reward=0;
            // Finishing in more than half the allowed time pays 2.5 times the score, otherwise 2
            // times; with score 100, Timeseconds 60 and Finishedtime 40, 40 > 30 gives 250.
            if(Leveltarget.mee.Finishedtime>Leveltarget.mee.Timeseconds/2)
            {
                reward=Leveltarget.mee.Levelscore*2.5f;
             }

            else
            {
                reward=Leveltarget.mee.Levelscore *2f;
            }
            Totalscore.GetComponent<GUIText>().text = "" + reward;
            // The cast truncates, so a score of 3 shows 7.5 as the reward but adds 7 to saved
            // money.
            PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + (int)reward);
            Cash.GetComponent<GUIText>().text = "" + PlayerPrefs.GetInt(gameEnum.Money);



            // Runs only after the new money total has been saved.
            GSConfig.CheckAchievments();
        }

        // Invoke counts scaled time, so the delayed ad and button calls scheduled above fire only
        // once the time scale is above zero.
        Time.timeScale = 1.0f;
        if (Time.timeScale <= 1.0f)
        {
            Time.timeScale = 1.0f;
            print("time " + Time.timeScale);
        }

        if (PlayerPrefs.GetInt("unlockLevels") >= 10)
        {
            PlayerPrefs.SetInt("unlockLevels", 10);
        }
    }

    /// <summary>
    /// Scales the inset from a 1280x800 reference, e.g. a 640-wide texture on a 1920-wide screen
    /// becomes 960 wide.
    /// </summary>
    private void GuiTextureSizer(GUITexture guitexture, float textureWidth, float textureHeight)
    {
        guitexture.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }

    /// <summary>
    /// Called by name 1.5 s after Start; VideoBtn must be assigned.
    /// </summary>
    void MakeVideoBtnTrue()
    {
         Debug.Log("Trueee");
         VideoBtn.gameObject.SetActive(true);
    }

    void Showad()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = result =>
        {
            Debug.Log("UnityAdsss=" + result.ToString());
           
            if (result.ToString() == "Finished")
            {

            }


        };
        // When no ad is ready, it falls back to gameConfigs.mee's action runner, but only if that
        // instance exists; the result callback only logs.
        if (Advertisement.IsReady(""))
        {
            Advertisement.Show(null, options);
        }
        else if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, 2);
            Debug.Log("LevelCompletedAd");
        }

    }

    void Update()
    {
        // Overwrites the reward text set in Start with the saved money total; Totalscore is looked
        // up in Start whatever the flags say, so it must exist in the scene.
        Totalscore.GetComponent<GUIText>().text = PlayerPrefs.GetInt(gameEnum.Money).ToString();

        if (Input.GetMouseButtonDown(0))
        {
            clickcontrol(Input.mousePosition);


        }
    }
    private void clickcontrol(Vector2 pos)
    {

        if (runrun3d2Gui.GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
        }
        // Every button is found by name on each press, and the checks are independent, so
        // overlapping rects could all fire.
        if (GameObject.Find("Next").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {

            // Level 10 leaves islevelcomplete false before returning to level selection.
            if (Leveltarget.currentlevel != 10)
            {
                Menu.islevelcomplete = true;
            }
            else
            {
                Menu.islevelcomplete = false;
            }

            Application.LoadLevel("LevelSelection");


        }

        if (GameObject.Find("Share").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            Debug.Log("Share");

            // Builds an Android ACTION_SEND text intent and starts it from Unity's current
            // activity; it needs an Android player.
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
            print("facebook Invite button clicked on level complete page");

        }
        if (GameObject.Find("Restart").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            Application.LoadLevel("Menu");
        }


    }
}
