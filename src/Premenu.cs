/*
 * Plays audio, keeps the screen awake, fades in Title, and after four seconds loads Menu if
 * runWithOutStop is still true.
 */
using UnityEngine;

public class Premenu : MonoBehaviour {

	void Start () {
		GetComponent<AudioSource>().Play();
		Screen.sleepTimeout = -1;
		iTween.FadeTo(GameObject.Find("Title").gameObject,iTween.Hash("alpha",1,"time",.5,"delay",1.5,"easetype","easeInExpo"));
		Invoke("Menu",4);
	}

	void Menu(){
		if(runWithOutStop)
		Application.LoadLevel("Menu");
	}
	public static bool runWithOutStop=true;

}
