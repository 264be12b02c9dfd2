/*
 * Shows the level-fail screen when the level was not recorded as completed. Start marks the
 * failure in PlayerPrefs, moves the driving controls aside, sizes and tweens the panel in, and
 * schedules a call into a Java class 0.64 s later. Update passes each mouse-down to clickcontrol,
 * which sends Home to Menu and Restart back to the same level.
 */
using UnityEngine;
using System;


public class Levelfail : MonoBehaviour
{
    void Start()
    {
        if (PlayerPrefs.GetString("isLevelCompleted") != "true")
        {
            // Levelcomplete reads this flag and drops its reward branch unless it is "false".
            PlayerPrefs.SetString("isLevelFailed", "true");
            // An x of 10 puts these objects far past the right edge of the 0–1 screen range, so
            // they can't be seen or pressed.
            GameObject.Find("Left").transform.position = new Vector3(10, 0, 0);
                GameObject.Find("Accel").transform.position = new Vector3(10, 0, 0);
                GameObject.Find("Right").transform.position = new Vector3(10, 0, 0);
                GameObject.Find("Basetexture").transform.position = new Vector3(10, 0, 0);


            // Uses the same 1280x720 scaling as Levelcomplete, over this object's own children,
            // each of which needs a GUITexture.
            foreach (Transform item in transform)
            {
                Guitexscale.buttoncalculations(item.GetComponent<GUITexture>().pixelInset.width, item.GetComponent<GUITexture>().pixelInset.height, 1280f, 720f);
                item.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, (Screen.width / Guitexscale.widthdivisor), (Screen.width / Guitexscale.heightdivisor));
            }
            GameObject.Find("Bg").GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height);
            iTween.MoveTo(GameObject.Find("Title").gameObject, iTween.Hash("y", 0.63, "time", 0.1f, "delay", 0.1, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Home").gameObject, iTween.Hash("y", 0.325, "time", 0.1f, "delay", 0.15, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Moregames").gameObject, iTween.Hash("y", 0.2, "time", 0.1f, "delay", 0.18, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Restart").gameObject, iTween.Hash("y", 0.45, "time", 0.1f, "delay", 0.17, "easetype", "easeOutExpo"));
            iTween.FadeTo(GameObject.Find("Box").gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "delay", 0.2, "easetype", "easeOutExpo"));

            iTween.FadeTo(GameObject.Find("Bg").gameObject, iTween.Hash("alpha", 0.5, "time", 0.1f, "delay", 0.12, "easetype", "easeOutExpo"));
            // Called by name, so Showad must keep that exact name.
            Invoke("Showad", 0.64f);
        }
    }
    void Showad()
    {
        print(" add in Level Fail");
        // Calls a static Java method through the Android bridge, so it works only in an Android
        // player.
        AndroidJavaClass cls_Unity = new AndroidJavaClass("com.example.passmsg.MainActivity");
        cls_Unity.CallStatic("GPLUS", "true");
        
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {


            clickcontrol(Input.mousePosition);


        }
    }
    private void clickcontrol(Vector2 pos)
    {
        // Home and Restart are checked independently on every press.
        if (GameObject.Find("Home").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            Application.LoadLevel("Menu");
        }
        if (GameObject.Find("Restart").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            // Loads the level that was failed, as PauseRestart does, unlike Home, which goes to Menu.
            Application.LoadLevel("LEVEL" + Leveltarget.currentlevel);
        }
    }
}
