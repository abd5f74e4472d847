/*
 * Flashes a text object. Start makes it transparent. ShowText moves it to y 4.27 and fades it in
 * over 1 s, begins a 1 s fade-out after 1.5 s, and moves it back to y 6 when that fade completes.
 */
using UnityEngine;

public class InfoText : MonoBehaviour {

	public static InfoText obj;
	Vector3 pos = new Vector3();
	// Use this for initialization
	void Start () {
		pos = gameObject.transform.localPosition;
		obj = this;
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 0));
	}
	
	public void ShowText(){
		Showw ();
		Invoke("Hidee",1.5f);
	}

	void Showw(){
		pos.y = 4.27f;
		transform.localPosition = pos;
		iTween.FadeTo(gameObject,iTween.Hash("alpha",1,"time",1f));
	}
	void Hidee(){
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0,"time",1f,"OnComplete","ResetVal"));
	}

	void ResetVal(){
		pos.y = 6f;
		transform.localPosition = pos;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
