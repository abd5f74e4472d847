/*
 * Animates the level-fail panel in each time the object is enabled, then handles taps on its Home,
 * Levelreplay and Moregames colliders by raycasting from targetCamera. On enable it starts the
 * tweens, schedules the ad action and background with Invoke, plays the sound and hides the pause
 * button. Taps are ignored until a second delayed call sets retryReady.
 */
using UnityEngine;

public class Levelfail : MonoBehaviour
{
	public GameObject Titleobj, Home, Replay, Moregames, Bg;
	public Camera targetCamera;
	public LevelFail_BikeMaster levelFail_BMRef;
	public GameObject pauseBtn;
	public bool retryReady;
	RaycastHit hit=new RaycastHit();
	private void OnEnable()
	{
		Bg.SetActive(false);
		iTween.MoveTo(Replay,iTween.Hash("y",-0.01,"time",0,"delay",0,"easetype","easeoutbounce"));
		iTween.MoveTo(Titleobj,iTween.Hash("y",2.2,"time",0.25,"delay",0.1,"easetype","easeoutbounce"));
		iTween.ScaleTo(Replay,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.4,"easetype","easeoutelastic"));
		iTween.ScaleTo(Home,iTween.Hash("x",1,"y",1,"time",0.35,"delay",0.45,"easetype","easeoutelastic"));
		iTween.ScaleTo(Moregames,iTween.Hash("x",1,"y",1,"time",0.35,"delay",0.45,"easetype","easeoutelastic"));
		iTween.MoveTo(Moregames,iTween.Hash("y",-1.3,"time",0.5,"delay",0.5,"easetype","Linear"));
		iTween.MoveTo(Home,iTween.Hash("y",1.25,"time",0.5,"delay",0.5,"easetype","Linear"));
		// The ad action fires after gameConfigs.LfAdDelay seconds and is passed the fail page, the
		// selected level and the selected world.
		Invoke("adddelay",gameConfigs.LfAdDelay);
		Invoke("Enablebg",0.5f);
		// The AudioSource is added on the first enable only, so repeated openings reuse it.
		if(GetComponent<AudioSource>()==null)
			gameObject.AddComponent<AudioSource>();
		GetComponent<AudioSource>().Play();
		pauseBtn.SetActive(false);
		// This is cleared on every enable, so a reopened panel again ignores taps until
		// LfAdDelayActive seconds have passed.
		retryReady = false;
		Invoke("MakeretryReadyTrue",gameConfigs.LfAdDelayActive);
	}
	// enable  retry after sometime so that level fail ad not hamper the controls
	void MakeretryReadyTrue()
	{
		retryReady = true;
	}
	void adddelay()
	{
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,LevelSelection_BikeMaster.SelectedLevel,SelectWorld_BM.selectedWorld);
		Debug.Log("levelfail ads......");
	}
	void Enablebg()
	{
		Bg.SetActive(true);
	}
	void Update ()
	{
		if(!retryReady)
			return;
		// checking input for the opitions at the end of player 
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray=targetCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{	
				// Buttons are matched by collider name, so renaming one of these scene objects
				// stops its button from responding.
				if(hit.collider.name=="Home")
				{
					Debug.Log("GO home");
					iTween.ScaleFrom(hit.transform.gameObject,iTween.Hash("scale",hit.transform.localScale*1.2f,"time",0.3f));
					levelFail_BMRef.GoHome();
				}
				else if(hit.collider.name=="Levelreplay")
				{
					iTween.ScaleFrom(hit.transform.gameObject,iTween.Hash("scale",hit.transform.localScale*1.2f,"time",0.3f));
					levelFail_BMRef.Replay();
				}
				else if(hit.collider.name=="Moregames")
				{
					iTween.ScaleFrom(hit.transform.gameObject,iTween.Hash("scale",hit.transform.localScale*1.2f,"time",0.3f));
					gameConfigs.moreGames();
				}
			}
		}
	}
}
