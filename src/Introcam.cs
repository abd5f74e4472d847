/*
 * Flies an intro camera along waypoints before a level, shows a Skip button, and then hands
 * control to the main camera. Start hides the control textures. On a run that has not been
 * skipped, it shows Skip and disables the main camera after 0.1 s. If an earlier load was skipped,
 * Start restores the main camera and controls at once. Update moves toward the current waypoint
 * and advances once within waypointRadius. When the intro ends, it enables the main camera,
 * disables Cam2, shows the controls, sets nowstart, resets Leveltarget's timer and destroys
 * itself. isskiped is static, so a skip carries over to later loads of the scene.
 */
using UnityEngine;

public class Introcam : MonoBehaviour {
	public float waypointRadius = 1f;
	
	public Transform[] waypoints; 
	public float speed = 2f;
	
	public bool loop;
    public static bool isskiped = false;
	public static bool nowstart;
	private Vector3 currentHeading, targetHeading;
	
	
	private Transform _transform;
	private int targetwaypoint;


	// Use this for initialization
	void Start () {
		print ("aa " + Leveltarget.isreset);
		_transform = transform;
		foreach (Transform trans in GameObject.Find("Controls").transform) {
			trans.GetComponent<GUITexture>().enabled=false;
		}
		if(isskiped==false){ 
			Invoke("Createplayer",0.1f);
			GameObject.Find("Skip").GetComponent<GUITexture>().enabled = true;
			nowstart = false;
		}
		if (isskiped == true) {
            GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled = true;
			GameObject.FindWithTag("Cam2").GetComponent<Camera>().enabled = false;
			foreach (Transform trans in GameObject.Find("Controls").transform) {
				trans.GetComponent<GUITexture>().enabled=true;
			}
			GameObject.Find("Skip").GetComponent<GUITexture>().enabled = false;	
			nowstart = true;
		}
		// skipIt is used up once here. It sets isskiped, which makes the first Update end the
		// intro.
		if (Leveltarget.skipIt == true)
		{
			isskiped = true;
		}
		Leveltarget.skipIt = false;
	}

	void Createplayer(){

       
        GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled= false;
	}
	
	// Update is called once per frame
	void Update () {
		
		// The target index goes up by one on arrival and wraps to 0 after the last waypoint.
		if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
		{
			targetwaypoint++;
			
			if (targetwaypoint >= waypoints.Length) {
				targetwaypoint=0;
				
				if(!loop)
				{
					this.enabled=false;
				}
				
			}
		}
		if (isskiped == true) { 
		// Skipped runs move at twice the speed.
		_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * (2f * speed));
		}else{
		_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
		}
		// Returning to the first waypoint ends the intro, since the index wraps to 0 after the
		// last point; without loop the intro ends at the last point, where the component disabled
		// itself.
		if (_transform.position == waypoints[0].transform.position || isskiped || !this.enabled) {
			GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled= true;
			GameObject.FindWithTag("Cam2").GetComponent<Camera>().enabled= false;
			foreach (Transform trans in GameObject.Find("Controls").transform) {
				trans.GetComponent<GUITexture>().enabled=true;
			}
			GameObject.Find("Skip").GetComponent<GUITexture>().enabled = false;
			nowstart = true;

			Leveltarget.ResetTimer();
			// Removing the component stops Update, so the camera hand-over runs only once.
			Destroy(GetComponent<Introcam>());

		}

		if(Input.GetMouseButtonDown(0)){
			clickcontrol(Input.mousePosition);
		}
	}

	/// <summary>
	/// Tests the mouse position against the Skip texture's screen rectangle. A hit ends the intro
	/// on the next Update and also skips it on later loads.
	/// </summary>
	void clickcontrol(Vector2 pos){
		if (GameObject.Find("Skip").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
			isskiped = true;

			
	}
}
