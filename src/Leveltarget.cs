/*
 * Runs the in-level HUD: a countdown timer and pause button drawn in OnGUI, GUITexture pause, fail
 * and control buttons hit-tested on mouse down, and the first level's tutorial prompts. Awake
 * disables the Levelfail script and restarts the timer when isreset is set. Start scales every
 * button to the screen and publishes Score and Targettime through statics, and Update routes
 * clicks to clickcontrol. Pausing takes two steps: the button tweens the menu in, and Pause
 * freezes time a second later unless Continue cancels it. Static fields keep their values across
 * scene reloads.
 */
using UnityEngine;
using System;


public class Leveltarget : MonoBehaviour 
{
	//holds wether need to reset timer or not
	public static bool isreset;
	/// <summary>
	/// Set by the pause button and cleared by Continue; while true it hides the pause button, stops
	/// the timer display and hides the help textures.
	/// </summary>
	public static bool ispaused;
	public Transform Pausesetup;
	// time variables
	public int Score,Targettime;
	/// <summary>
	/// These are copies of Score and Targettime made in Start, so they can be read without a
	/// reference to this component.
	/// </summary>
	public static int Scoretoassign,Timetoassign;
	public static bool isboost;
	/// <summary>
	/// This is the tutorial step. Update shows a prompt for values 0 to 4, and this class only
	/// resets it to 0.
	/// </summary>
	public static int count;
	
	//used make the level slot fading
	private GameObject helpobj;
	public static int levelcount;
	// update sound for fail
	public AudioClip[] Audiosounds;
	//used for controlling fail related keys and score for level selection
	RaycastHit hit;
	private Ray ray;
	public static bool skipIt;
	
	//Highscore UI
	private Texture2D pausetex;
	private int targetseconds;

	//timer related
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	private int displaySeconds;
	private int displayMinutes;
	private float countDownSeconds;
	private string text;
	private Font myFont ;
	GUIStyle style=new GUIStyle(); 
	GUIStyle myStyle=new GUIStyle();
	/// <summary>
	/// Awake finds this by name, so the next line throws if no object named Levelfail exists.
	/// </summary>
	public static GameObject Levelfailobj=null;
	void Awake()
	{
		//intialising needed references
		Levelfailobj=GameObject.Find("Levelfail");
		// The fail panel's script is kept off so that its tap handling does not run during play.
		Levelfailobj.GetComponent<Levelfail>().enabled=false;
		
		//if need to reset time .call reset timer
		if(isreset)
			ResetTimer();

		
	}
	void Start ()
	{
		//initialise all the variables
		myFont= Resources.Load("calibrib") as Font;
		isboost=false;
		count=0;
		GetComponent<AudioSource>().Play();
		Timetoassign=Targettime;
		countDownSeconds=Targettime;
		Scoretoassign=Score;
		ispaused=false;
		pausetex=Resources.Load("Pause") as Texture2D;
		
		
		//scaling the helptextures-we used guitexture inset over here for demonstration
		if(Application.loadedLevelName.Substring(5)=="1")
		{
			
			helpobj=GameObject.Find("Helptextures");
			foreach(Transform child in helpobj.transform)
			{
				float width=child.GetComponent<GUITexture>().pixelInset.width;
				float height=child.GetComponent<GUITexture>().pixelInset.height;
				// buttoncalculations sets the static ydashval and zval from the texture size
				// against a 1280x720 reference. The inset then divides Screen.width by each, so
				// both width and height scale with screen width.
				Guitexscale.buttoncalculations(width,height,1280,720);
				child.GetComponent<GUITexture>().pixelInset=new Rect(0,0,Screen.width/Guitexscale.ydashval,Screen.width/Guitexscale.zval);
				
			}
		}
		//scaling the Pauseimages
		
		foreach(Transform child in Pausesetup)
		{
			float width=child.GetComponent<GUITexture>().pixelInset.width;
			float height=child.GetComponent<GUITexture>().pixelInset.height;
			Guitexscale.buttoncalculations(width,height,1280,720);
			child.GetComponent<GUITexture>().pixelInset=new Rect(0,0,Screen.width/Guitexscale.ydashval,Screen.width/Guitexscale.zval);
			
		}
		//scaling the controls
		foreach(Transform child in GameObject.Find("Controls").transform)
		{
			float width=child.GetComponent<GUITexture>().pixelInset.width;
			float height=child.GetComponent<GUITexture>().pixelInset.height;
			Guitexscale.buttoncalculations(width,height,1280,720);
			child.GetComponent<GUITexture>().pixelInset=new Rect(0,0,Screen.width/Guitexscale.ydashval,Screen.width/Guitexscale.zval);
			
		}
	}
	void Update ()
	{
		
		// The scene name is compared from its sixth character onward, so "1" selects the tutorial
		// level; a name shorter than five characters would throw.
		if (Application.loadedLevelName.Substring (5) == "1" && Introcam.isskiped) {
			
			//level 1 tutorial actions
			if (count == 0) 
				iTween.MoveTo (GameObject.Find ("Accelhelp"), iTween.Hash ("y", 0.25, "time", 0.5f, "delay", 2, "easeType", "easeOutExpo"));
			
			if (count == 1) {
				
				// Each step slides the old prompt to y -1.5 (0.5 s delay plus 0.5 s move, so gone
				// at 1 s), then brings the next one in after a 1 s delay, so the two don't
				// overlap.
				iTween.MoveTo (GameObject.Find ("Accelhelp"), iTween.Hash ("y", -1.5f, "time", 0.5f, "delay", 0.5f, "easeType", "easeInExpo"));
				
				iTween.MoveTo (GameObject.Find ("Brakehelp"), iTween.Hash ("y", 0.05, "time", 0.5f, "delay", 1, "easeType", "easeOutExpo"));
			}
			if (count == 2) {
				
				iTween.MoveTo (GameObject.Find ("Brakehelp"), iTween.Hash ("y", -1.5f, "time", 0.5f, "delay", 0.5, "easeType", "easeInExpo"));
				
				iTween.MoveTo (GameObject.Find ("Righthelp"), iTween.Hash ("y", 0.25, "time", 0.5f, "delay", 1, "easeType", "easeOutExpo"));
			}
			if (count == 3) {
				
				iTween.MoveTo (GameObject.Find ("Righthelp"), iTween.Hash ("y", -1.5f, "time", 0.5f, "delay", 0.5, "easeType", "easeInExpo"));
				
				iTween.MoveTo (GameObject.Find ("Lefthelp"), iTween.Hash ("y", 0.05, "time", 0.5f, "delay", 1, "easeType", "easeOutExpo"));
			}
			if (count == 4) {
				iTween.MoveTo (GameObject.Find ("Lefthelp"), iTween.Hash ("y", -1.5, "time", 0.5f, "delay", 0.5, "easeType", "easeInExpo"));
			}
			// This is a one-shot request: the prompt appears after 0.5 s and leaves after 4.5 s,
			// and the flag is cleared so the pair runs once per request.
			if (isboost == true) {
				iTween.MoveTo (GameObject.Find ("Boosthelp"), iTween.Hash ("y", 0.25f, "time", 0.5f, "delay", 0.5, "easeType", "easeOutExpo"));
				iTween.MoveTo (GameObject.Find ("Boosthelp"), iTween.Hash ("y", -1.5f, "time", 0.5f, "delay", 4.5, "easeType", "easeInExpo"));
				isboost = false;
			}
			// The help textures are shown or hidden each frame to match ispaused.
			if (ispaused == false) {
				foreach (Transform child in GameObject.Find("Helptextures").transform) {
					child.GetComponent<GUITexture> ().enabled = true;
				}
			}
			
			if (ispaused == true) {
				foreach (Transform child in GameObject.Find("Helptextures").transform) {
					child.GetComponent<GUITexture> ().enabled = false;
				}
			}
			
		}
		//check for events on all gameobjects
		if (Input.GetMouseButtonDown (0) && !gameConfigs.ismoreGamesShowing) {
			
			// Clicks are ignored while the more-games overlay is showing.
			clickcontrol (Input.mousePosition);

		}
	}
	
	void Changeclip()
	{
		//code for plaing ending clip and checking wether ti is higher score or not
		print ("executing");
		(GetComponent<AudioSource>()).enabled=true;
		GetComponent<AudioSource>().clip=Audiosounds[1];
		
		GetComponent<AudioSource>().Play();
	}
	void clickcontrol(Vector2 pos)
	{
		//Replay after fail
		if(GameObject.Find("LevelReplay").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			
			// Each button has its own if, so a click inside overlapping rects fires every matching
			// action. Time.timeScale is global and survives the reload, so it is set back to 1
			// here, otherwise the new scene would start frozen.
			Application.LoadLevel(Application.loadedLevelName);
			Time.timeScale=1f;
			skipIt=true;
			// Volume goes back to 1 only when music isn't muted, which undoes the 0 set by Pause.
			if(!MuteMusic.IsMute)
			AudioListener.volume=1;
		}
		//Home after fail
		if(GameObject.Find("LevelHome").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			Application.LoadLevel("Menu");
			Time.timeScale=1f;
			if(!MuteMusic.IsMute)
			AudioListener.volume=1;
		}
		
		//Home after pause
		if(GameObject.Find("Pausehome").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			Application.LoadLevel("Menu");
			Time.timeScale=1f;
			if(!MuteMusic.IsMute)
			AudioListener.volume=1;

		}
		
		//Replay after pause
		if(GameObject.Find("Pausereplay").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			// isreset survives the reload, so Awake in the reloaded scene calls ResetTimer;
			// nothing in this class clears it again.
			isreset=true;
			// The player's position is stored in a static before reloading, so it is still there
			// in the next scene.
			triggercheck.savepos=GameObject.Find("Playerpos").transform.position;
			Application.LoadLevel(Application.loadedLevelName);
			// if fail reset timer
			ResetTimer();
			Time.timeScale=1f;
			if(!MuteMusic.IsMute)
			AudioListener.volume=1;
		}
		//Continue after pause
		if(GameObject.Find("Pausecontinue").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			// A continue within the first second cancels the deferred Pause.
			CancelInvoke("Pause");
			Time.timeScale=1f;
			ispaused=false;
			// The background is stretched to full screen and faded to alpha 0, and each button
			// moves to viewport x 1.5, past the right edge.
			GameObject.Find("Pausebg").GetComponent<GUITexture>().pixelInset=new Rect(0,0,Screen.width,Screen.height);
			iTween.FadeTo(GameObject.Find("Pausebg"),iTween.Hash("alpha",0,"time",0.1,"delay",0.1,"easetype","easeOutExpo"));
			iTween.FadeTo(GameObject.Find("Pausebox"),iTween.Hash("alpha",0,"time",0.1,"delay",0.1,"easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Pausehome"),iTween.Hash("x",1.5,"time",0.1,"delay",0.1,"easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Pausemoregames"),iTween.Hash("x",1.5,"time",0.1,"delay",0.1,"easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Pausereplay"),iTween.Hash("x",1.5,"time",0.1,"delay",0.1,"easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Pausesound"),iTween.Hash("x",1.5,"time",0.1,"delay",0.1,"easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Pausecontinue"),iTween.Hash("x",1.5,"time",0.1,"delay",0.1,"easetype","easeOutExpo"));
			// This undoes the x 10 shift made when pausing, which put the controls out of reach.
			GameObject.Find("Controls").transform.position=new Vector3(0,0,0);
			if(!MuteMusic.IsMute)
			AudioListener.volume=1;

		}
		
		
	}
	
	
	void OnGUI()
	{
		// Pause button on the game ui
		if(!ispaused && !Motorcycle_Controller.crash)
		{
			// The button is square and Screen.width/20 wide. At 1280 px that gives 64 px, placed
			// at about x 1207 and y 13.
			if(GUI.Button(new Rect(Screen.width/1.06f,Screen.width/96,Screen.width/20,Screen.width/20),pausetex,style))
			{
				ispaused=true;
				GameObject.Find("Controls").transform.position=new Vector3(10,0,0);
				iTween.FadeTo(GameObject.Find("Pausebg"),iTween.Hash("alpha",0.25,"time",0.5f,"delay",0.2,"easetype","easeInExpo"));
				iTween.FadeTo(GameObject.Find("Pausebox"),iTween.Hash("alpha",0.5,"time",0.5f,"delay",0.2,"easetype","easeInExpo"));
				iTween.MoveTo(GameObject.Find("Pausehome"),iTween.Hash("x",0.3,"time",0.5f,"delay",0.2,"easetype","easeInExpo"));
				iTween.MoveTo(GameObject.Find("Pausemoregames"),iTween.Hash("x",0.66,"time",0.5f,"delay",0.2,"easetype","easeInExpo"));
				iTween.MoveTo(GameObject.Find("Pausereplay"),iTween.Hash("x",0.41,"time",0.5f,"delay",0.2,"easetype","easeInExpo"));
				iTween.MoveTo(GameObject.Find("Pausesound"),iTween.Hash("x",0.54,"time",0.5f,"delay",0.2,"easetype","easeInExpo"));
				iTween.MoveTo(GameObject.Find("Pausecontinue"),iTween.Hash("x",0.28,"time",0.5f,"delay",0.2,"easetype","easeInExpo"));
				// Invoke runs on scaled time. The tweens end after 0.2 + 0.5 = 0.7 s, Pause
				// freezes time at 1 s, and a Continue before then cancels it.
				Invoke("Pause",1);
			}
		}
		
		//timer---time start here
		myStyle.font=myFont;
		myStyle.normal.textColor=Color.yellow;
		myStyle.fontSize=Screen.width/30;
		// The timer is drawn only before the finish, outside the scene whose name suffix is "0",
		// while not paused and after the intro has started.
		if(!Finishblast.isfinished && Application.loadedLevelName.Substring(5)!="0" && !ispaused && Introcam.nowstart)
		{
			
			float timeSinceStarted=Time.time-startTime;
			// For example, with Targettime 90 and 30.4 s elapsed, restSeconds is 59.6, which
			// rounds up to 60 and shows 01:00.
			restSeconds=countDownSeconds-timeSinceStarted;
			
			roundedRestSeconds=Mathf.CeilToInt(restSeconds);
			
			// Math.Abs mirrors values past zero: at -5.3 s the ceiling is -5, which shows 00:05,
			// so after time runs out the display counts back up.
			displaySeconds=Math.Abs(roundedRestSeconds%60);
			
			displayMinutes=Math.Abs(roundedRestSeconds/60);
			text=string.Format(("{0:00}:{1:00}"),displayMinutes,displaySeconds);
			GUI.Label(new Rect(Screen.width/1.18f,Screen.width/48,Screen.width/3.5f,Screen.width/3.5f),text,myStyle);
		}
		//timer---time ends here
	}
	//---code to reset timer---is used whenever level is failed
	public static void ResetTimer()
	{
		
		// This restarts the countdown from Targettime by moving the reference point to now.
		// Because startTime is static, it keeps its value across scene loads until the next reset.
		startTime=Time.time;
	}
	void Pause()
	{
		// Time.time stops while timeScale is 0, so the countdown holds during a full pause.
		AudioListener.volume=0;
		Time.timeScale=0f;
	}
}
