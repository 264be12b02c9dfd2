/*
 * Runs one train level's in-game layer: it plays the opening bell and horns, keeps the countdown
 * timer and speedometer needle, and handles taps on the horn, bell, lights, pause menu and
 * tutorial prompts. Start resets the level flags, hides the driving controls, and publishes the
 * instance through the static mee field. Eight seconds later, waitforcontrol shows the controls
 * and starts the timer, and ShowGui reveals the pause button. Update counts targetseconds down
 * into restSeconds, and OnGUI draws that value; when it rounds up to zero, OnGUI sets the shared
 * crash flag and calls Checkcrash. Checklevelcomplete and Checkcrash start the coroutines that
 * load the result scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Leveltarget : MonoBehaviour {

	public  AudioClip bellSound1;

	public  AudioClip hornSound1;
	public  AudioClip hornSound2;

	private Font myFont ;
	private GUIStyle myStyle = new GUIStyle();

	public TextMesh speedTxt;

	/// <summary>
	/// Number of finish events that Move.finishcount must reach before Checklevelcomplete treats
	/// the level as done.
	/// </summary>
	public int count;
	public Transform pausesetup;
	private Texture2D pause;
	private Texture2D  Timerbg;
	bool isonetime;
	private bool starttimer;
	/// <summary>
	/// Static, so other scripts can read it; once true it stops the countdown, the timer label and
	/// the pause button.
	/// </summary>
	public static bool islevelcomplete;
	public static bool ispaused;
	public static int currentlevel;
	public GameObject speedoMeter,speedoMeterObj;
	/// <summary>
	/// Time limit in seconds; Start copies it into targetseconds, which is what actually counts
	/// down.
	/// </summary>
	public int Timeseconds;

	public GUITexture lightsBtn;
	public GUITexture hornBtn;
	public GUITexture bellBtn;

	public AudioClip hornSound;
	public AudioClip bellSound;

	Vector3 leftpos,rightpos,accelpos,basetex;

	/// <summary>
	/// Set in Start, so other scripts reach this level's instance only after this object's Start
	/// has run.
	/// </summary>
	public static Leveltarget mee;
	GameObject Goodsobj;

	public int Levelscore;
	public float Finishedtime;

	void Awake(){
		print("length of bell sound "+bellSound1.length);
		StartCoroutine("soundsManager");

	}
	/// <summary>
	/// Each clip is started one second before the previous one ends, so the bell and the two horns
	/// overlap by a second.
	/// </summary>
	IEnumerator soundsManager() {
		AudioSource.PlayClipAtPoint(bellSound1, Camera.main.transform.position);
		yield return new WaitForSeconds(bellSound1.length-1);

		AudioSource.PlayClipAtPoint(hornSound1, Camera.main.transform.position);
		yield return new WaitForSeconds(hornSound1.length-1);
		
		AudioSource.PlayClipAtPoint(hornSound2, Camera.main.transform.position);
	}

	// Use this for initialization
	void Start () {
		// Both flags are reset to "false" at every level load, so a result from a previous run
		// does not carry over.
		PlayerPrefs.SetString ("isLevelCompleted", "false");
		PlayerPrefs.SetString("isLevelFailed","false");
		Timerbg=Resources.Load("Timerbg") as Texture2D;
		myFont = Resources.Load("Font/Gobold Bold") as Font;
		mee = this;
		ispaused = false;
		targetseconds=Timeseconds;
		// Reads the level number from the scene name after its first five characters; for example,
		// "LEVEL3" gives 3. A shorter name, or one that is not numeric past that point, makes
		// int.Parse throw.
		currentlevel=int.Parse(Application.loadedLevelName.Substring(5));
		
		islevelcomplete=false;
		pause=Resources.Load("Pause")as Texture2D;
		foreach(Transform pauset in pausesetup ){
			// Each pause-menu child is sized against a 1280x720 reference, and its inset is then
			// rebuilt from the divisors this call leaves in Guitexscale.
			Guitexscale.buttoncalculations(pauset.GetComponent<GUITexture>().pixelInset.width,pauset.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
			
			pauset.GetComponent<GUITexture>().pixelInset = new Rect(0,0,Screen.width / Guitexscale.widthdivisor,Screen.width / Guitexscale.heightdivisor);
		}
		GameObject.Find ("PauseBg").GetComponent <GUITexture>().pixelInset =new Rect(0,0,Screen.width,Screen.height);
		
		leftpos=GameObject.Find("Left").transform.position;
		accelpos=GameObject.Find("Accel").transform.position;
		rightpos=GameObject.Find("Right").transform.position;
		basetex=GameObject.Find("Basetexture").transform.position;
		
		// The controls stay hidden during the opening; waitforcontrol brings them back after eight
		// seconds, and ShowGui is invoked at the same moment.
		hide();
		StartCoroutine(waitforcontrol());
		if(GameObject.Find("Goods")!=null){
			Goodsobj=GameObject.Find("Goods");
		}
		// Level 1 runs a tutorial: the speed lever fades in at four seconds, and at nine seconds
		// Pauseit slows the game until the player taps the lever.
		if (currentlevel == 1) {
			iTween.FadeTo(GameObject.Find("Speedlever"),iTween.Hash("alpha",0.5,"time",0.5,"delay",4,"easeType","easeOutExpo"));
			Invoke("Pauseit",9);
			tweenTexture.mee.Firstlevel();

		}

		if (gameConfigs.mee) {
			gameConfigs.mee.runActions(gameConfigs.INGAME_page, 1);
		}
		Invoke ("ShowGui",8);
	}
		void Pauseit(){
		GameObject.Find("Speedlever").transform.position=new Vector3(0.3f,0.4f,0);
		// The game runs at one-tenth speed rather than stopping; clickcontrol sets it back to 1
		// when the lever is tapped.
		Time.timeScale=0.1f;
	}
	// Update is called once per frame
	void Update () {
		// The speed is capped at 158 because the needle's z rotation equals the speed in degrees.
		if (Move.Speed>= 158)
		{
			Move.Speed=158;
		}
		speedoMeter.transform.localEulerAngles=new Vector3(0,0,Move.Speed);
		if(Input.GetMouseButtonDown(0)){
				clickcontrol(Input.mousePosition);
			}
		// The countdown stops while the camera is changing and after the level is complete;
		// restSeconds mirrors it for OnGUI and for Finishedtime.
		if (!Move.changecamera)
		if(islevelcomplete==false){
			targetseconds-=Time.deltaTime;
			restSeconds = targetseconds;
		}
		
	}
	public void Checklevelcomplete(){
	

		// Completion needs an exact match, so a finishcount that goes past count never completes
		// the level.
		if(Move.finishcount==count)
		{
			StartCoroutine(waitforlevelcomplete());
			// The time left is stored when the level completes, read from the countdown that
			// Update maintains.
			Finishedtime=restSeconds;
			Debug.Log("Level Completed");
			PlayerPrefs.SetString ("isLevelCompleted", "true");
		}
		// This runs on every call whether or not the level completed, for any train number other
		// than 1, 2 or 3.
		if (Menu.Trainnumber!=1 && Menu.Trainnumber!=2&& Menu.Trainnumber!=3) {
			Goodstransfer.mee.Moveposition();
		}
		
	}
	public void Checkcrash(){
		    print ("LevelfailIs levelcomplete"+islevelcomplete);
		
			// Both a timeout and a crash can call this, and isonetime lets only the first call
			// start the fail sequence.
			if(!isonetime){
				StartCoroutine(waitforlevelfail());
				isonetime=true;
			}
	}
	void hide(){
		speedoMeterObj.SetActive(false);
		// An x of 10 lies far outside the 0–1 viewport range that these GUITexture objects use, so
		// this moves the controls off-screen without deactivating them.
		GameObject.Find("Controls").transform.position=new Vector3(10,0,0);
		GameObject.Find("Controllersetup").transform.position=new Vector3(10,0,0);
		GameObject.Find("Controller").GetComponent<GUITexture>().enabled=false;
	}

	void unhide(){
		speedoMeterObj.SetActive(true);
		GameObject.Find("Controls").transform.position=new Vector3(0,0,0);
		GameObject.Find("Controllersetup").transform.position=new Vector3(0,0,0);
		GameObject.Find("Controller").GetComponent<GUITexture>().enabled=true;
	}
	/// <summary>
	/// WaitForSeconds runs on scaled time, so with the game paused at timeScale 0 this never
	/// resumes until play is unpaused.
	/// </summary>
	IEnumerator waitforlevelfail(){
		hide();
		yield return  new WaitForSeconds(0.5f);
		Time.timeScale=1f;
		// If the level completed during the half-second wait, the fail scene is skipped.
		if(islevelcomplete==false){
			Application.LoadLevel("LevelFailed");
		}
	}
	IEnumerator waitforlevelcomplete(){
		hide();
		// The train is put into braking for the eight seconds before the result scene loads.
		Drag.Isbrake=true;
		// islevelcomplete is set before this eight-second wait, so the countdown, timeout and pause
		// button stop at the finish.
					islevelcomplete=true;
		yield return new WaitForSeconds(8f);
					Application.LoadLevel("Levelcomplete");
		
	}
	IEnumerator waitforcontrol(){
		hide();
		yield return new WaitForSeconds(8f);
		unhide();
		starttimer=true;
	}
	/// <summary>
	/// The checks are independent ifs rather than else-ifs, so one tap is tested against every
	/// button, and overlapping rects can all fire.
	/// </summary>
	void clickcontrol(Vector2 pos)
	{
		if(lightsBtn.GetScreenRect().Contains(pos)){
			print ("hedlights");
			if(GameObject.FindGameObjectWithTag("Playerbody").GetComponent<HeadLights>().headLights.activeInHierarchy)
			{
				GameObject.FindGameObjectWithTag("Playerbody").GetComponent<HeadLights>().SwitchOffLight();
			}
			else
			{
				GameObject.FindGameObjectWithTag("Playerbody").GetComponent<HeadLights>().SwitchOnLight();
			}
		}

		if(hornBtn.GetScreenRect().Contains(pos)){
			AudioSource.PlayClipAtPoint(hornSound, Camera.main.transform.position);
		}
		if(bellBtn.GetScreenRect().Contains(pos)){
			AudioSource.PlayClipAtPoint(bellSound, Camera.main.transform.position);
		}

		// Closing the menu restores normal speed, tweens every pause element down to y -1.5, shows
		// the controls again, and lets OnGUI redraw the pause button.
		if(GameObject.Find("Close").GetComponent<GUITexture>().GetScreenRect().Contains(pos)){
					
					Time.timeScale=1f;
					iTween.FadeTo(GameObject.Find("PauseBox").gameObject,iTween.Hash("alpha",0,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
					iTween.FadeTo(GameObject.Find("PauseBg").gameObject,iTween.Hash("alpha",0  ,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
					iTween.MoveTo(GameObject.Find("PauseTitle").gameObject,iTween.Hash("y",-1.5,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
					iTween.MoveTo(GameObject.Find("PauseHome").gameObject,iTween.Hash("y",-1.5,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
					iTween.MoveTo(GameObject.Find("PauseMoregames").gameObject,iTween.Hash("y",-1.5,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
					iTween.MoveTo(GameObject.Find("PauseRestart").gameObject,iTween.Hash("y",-1.5,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
					iTween.MoveTo(GameObject.Find("Sound").gameObject,iTween.Hash("y",-1.5,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
					iTween.MoveTo(GameObject.Find("Close").gameObject,iTween.Hash("y",-1.5,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
					
					unhide();
					ispaused=false;
					showingGui = true;
					
				}
			if(GameObject.Find("PauseRestart").GetComponent<GUITexture>().GetScreenRect().Contains(pos)){
				// The level is reloaded by rebuilding its scene name from currentlevel; for
				// example, level 3 reloads "LEVEL3".
				Application.LoadLevel("LEVEL"+currentlevel);
				Time.timeScale=1;
		
		}
			if(GameObject.Find("PauseHome").GetComponent<GUITexture>().GetScreenRect().Contains(pos)){
				Application.LoadLevel("Menu");
				Time.timeScale=1;
				
		}
		// Tapping a tutorial prompt restores normal speed and moves the prompt to 100,100,100 so
		// it can't be hit again.
		if(currentlevel==1)
		{
			if(GameObject.Find("Speedlever").GetComponent<GUITexture>().HitTest(pos))
			{
				Time.timeScale=1f;
				iTween.FadeTo(GameObject.Find("Speedlever"),iTween.Hash("alpha",0,"time",0.25,"delay",0.15,"easeType","easeInExpo"));
				GameObject.Find("Finger").gameObject.SetActive(false);
				GameObject.Find("Speedlever").gameObject.transform.position =new Vector3(100,100,100);
			}
			if(GameObject.Find("Brake").GetComponent<GUITexture>().HitTest(pos))
			{
				Time.timeScale=1f;
				iTween.FadeTo(GameObject.Find("Brake"),iTween.Hash("alpha",0,"time",0.25,"delay",0.15,"easeType","easeInExpo"));
				GameObject.Find("Brake").gameObject.transform.position =new Vector3(100,100,100);
				GameObject.Find("Finger1").gameObject.SetActive(false);
			}
		}
		if(currentlevel==2)
		{
			if(GameObject.Find("Turntrack").GetComponent<GUITexture>().HitTest(pos))
			{
				Time.timeScale=1f;
				iTween.FadeTo(GameObject.Find("Turntrack"),iTween.Hash("alpha",0,"time",0.25,"delay",0.15,"easeType","easeInExpo"));
				GameObject.Find("Turntrack").gameObject.transform.position =new Vector3(100,100,100);
				GameObject.Find("Finger").SetActive(false);
			}
			
		}
		if(currentlevel==3)
		{
			if(GameObject.Find("Traintrack").GetComponent<GUITexture>().HitTest(pos))
			{
				Time.timeScale=1f;
				iTween.FadeTo(GameObject.Find("Traintrack"),iTween.Hash("alpha",0,"time",0.25,"delay",0.15,"easeType","easeInExpo"));
			}
		}	
	}
	IEnumerator waitforpause(){
		// The one-second wait, in scaled time, outlasts the menu tweens (0.5 s delay plus 0.25 s),
		// so the menu finishes moving before time freezes.
		yield return new WaitForSeconds(1f);
		// Close within this second unpauses, so no freeze follows.
		if(ispaused)Time.timeScale=0;
		print ("pause");
	}
	private float targetseconds;
	float guiTime = 0;
	private float startTime;
	private float restSeconds;
	private int roundedRestSeconds;
	int displaySeconds;
	int displayMinutes;
	private float countDownSeconds;
	string text;
	public Color Timercolor;
	private bool showingGui;
	void ShowGui(){
		showingGui = true;
	}
	void OnGUI () {
		
		
		// The timer background appears once ShowGui has run and stays away after a crash, after
		// completion, and while the pause menu is open.
		if (!islevelcomplete && !crashcheck.iscrashed)
		{
			if (showingGui)
			{
				
				GUI.DrawTexture(new Rect((Screen.width/1.39f) ,(Screen.width/47),(Screen.width/9.5f),(Screen.width/23)),Timerbg);
			}
		}
		if(!crashcheck.iscrashed)
		if(!islevelcomplete)
		if(!ispaused)
		if (starttimer)
		{
			
		myStyle.font = myFont;
		//apply the fontcolor
		myStyle.normal.textColor = Timercolor;
		myStyle.fontSize = Screen.width/45;
			myStyle.fontStyle =FontStyle.Normal;
		// The countdown is rounded up, so 0.4 seconds left shows as 00:01; the timeout fires on
		// the first frame where restSeconds is above -1 and at or below 0.
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
			
			
			
		if (roundedRestSeconds == 0) {

				crashcheck.iscrashed =true;
				// Setting iscrashed first stops this block from running again and feeds the same
				// fail path that a crash uses.
				Checkcrash();
		}
		// For example, 125 seconds gives 2 minutes and 5 seconds, shown as 02:05; Math.Abs keeps
		// negative values from printing a minus sign.
		displaySeconds = Math.Abs(roundedRestSeconds % 60);
		displayMinutes = Math.Abs(roundedRestSeconds / 60);
		text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
			GUI.Label(new Rect ((Screen.width/1.34f),((Screen.width/ 35.5f)),(Screen.width/3),(Screen.width/3)),text,myStyle);
			
		}

		if(!islevelcomplete)
		if(!crashcheck.iscrashed)
	if(showingGui)
	if(GUI.Button(new Rect ((Screen.width/1.2f) ,(Screen.width/60),(Screen.width/20),(Screen.width/20)),pause,myStyle))
		{
			// The check for a speed above 0.1 blocks pausing during the level 1 slow-motion prompt
			// and while time is already frozen.
			if(Time.timeScale>0.1f){
				iTween.FadeTo(GameObject.Find("PauseBox").gameObject,iTween.Hash("alpha",1,"time",0.25,"delay",0.25,"easetype","easeOutExpo"));
				iTween.FadeTo(GameObject.Find("PauseBg").gameObject,iTween.Hash("alpha",1,"time",0.25,"delay",0.25,"easetype","easeOutExpo"));
				iTween.MoveTo(GameObject.Find("PauseTitle").gameObject,iTween.Hash("y",0.68,"time",0.25,"delay",0.5,"easetype","easeOutExpo"));
				iTween.MoveTo(GameObject.Find("PauseHome").gameObject,iTween.Hash("y",0.385,"time",0.25,"delay",0.5,"easetype","easeOutExpo"));
				// This tween moves the more-games entry to y 100, far off-screen, so it never
				// shows in the menu.
				iTween.MoveTo(GameObject.Find("PauseMoregames").gameObject,iTween.Hash("y",100,"time",0.25,"delay",0.5,"easetype","easeOutExpo"));
				iTween.MoveTo(GameObject.Find("PauseRestart").gameObject,iTween.Hash("y",0.6,"time",0.25,"delay",0.5,"easetype","easeOutExpo"));
				iTween.MoveTo(GameObject.Find("Sound").gameObject,iTween.Hash("y",0.49,"time",0.25,"delay",0.5,"easetype","easeOutExpo"));
				iTween.MoveTo(GameObject.Find("Close").gameObject,iTween.Hash("y",0.765,"time",0.25,"delay",0.5,"easetype","easeOutExpo"));
				
				
				
				hide();
				ispaused=true;
				StartCoroutine(waitforpause());
				// Hiding the button until Close sets showingGui again stops a second pause from
				// being queued.
				showingGui = false;
			}
			
		}
		
	}
}
