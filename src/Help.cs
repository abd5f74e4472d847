/*
 * Shows a one-time hint sequence for the four ride controls in single-player games. The hints
 * start transparent, fade in and out one after another, and the whole object hides after the
 * sequence or when clicked. The "already shown" flag is kept in a static field and in PlayerPrefs,
 * so the sequence is skipped on later scene loads and later runs. In multiplayer the object is
 * hidden at once.
 */
using UnityEngine;

public class Help : MonoBehaviour {

	public Transform leftlean;
	public Transform rightlean;
	public Transform forwardbtn;
	public Transform backwardbtn;
	public static Help obj=null;
    public static bool helpshown = false;
    Color clr;
	// Use this for initialization
	void Start () {
		obj = this;
        if (Menu_BikeMaster.IsMultiPlayer)
        {
            gameObject.SetActive(false);
            return;
        }
		// Both flags are set together below. This means either a reload in the same session or a
		// saved "true" from an earlier run is enough to suppress the hints.
		if ((helpshown == false) && (PlayerPrefs.GetString ("helpshown", "false") == "false")) {
			DeActivate ();
			// Help appears after 1 s and the whole object hides at 8.5 s, after the last fade ends
			// at 8.2 s (1 + 6.7 + 0.5).
			Invoke ("ShowIngameHelp", 1f);
			Invoke ("FullDeactivate", 8.5f);
			helpshown = true;
			PlayerPrefs.SetString ("helpshown", "true");
		} else {
			gameObject.SetActive (false);
		}
	}

	void FullDeactivate(){
		transform.gameObject.SetActive (false);
	}

	void Activate(){
		transform.gameObject.SetActive (true);
	}

	/// <summary>
	/// Sets alpha to 0 on each hint's Renderer and on the SpriteRenderer of each direct child, so
	/// the fades start from invisible. Every child needs a SpriteRenderer, or the material access
	/// fails.
	/// </summary>
	void DeActivate(){
		clr = rightlean.GetComponent<Renderer> ().material.color;
		clr.a = 0f;
		rightlean.GetComponent<Renderer>().material.color =clr;
		foreach (Transform trans in rightlean) {
			clr = trans.GetComponent<SpriteRenderer>().material.color;
			clr.a = 0f;
			trans.GetComponent<SpriteRenderer>().material.color = clr;
		}
		clr = forwardbtn.GetComponent<Renderer> ().material.color;
		clr.a = 0f;
		forwardbtn.GetComponent<Renderer>().material.color =clr;
		foreach (Transform trans in forwardbtn) {
			clr = trans.GetComponent<SpriteRenderer>().material.color;
			clr.a = 0f;
			trans.GetComponent<SpriteRenderer>().material.color = clr;
		}
		clr = backwardbtn.GetComponent<Renderer> ().material.color;
		clr.a = 0f;
		backwardbtn.GetComponent<Renderer>().material.color =clr;
		foreach (Transform trans in backwardbtn) {
			clr = trans.GetComponent<SpriteRenderer>().material.color;
			clr.a = 0f;
			trans.GetComponent<SpriteRenderer>().material.color = clr;
		}
		clr = leftlean.GetComponent<Renderer> ().material.color;
		clr.a = 0f;
		leftlean.GetComponent<Renderer>().material.color =clr;
		
		foreach (Transform trans in leftlean) {
			clr = trans.GetComponent<SpriteRenderer>().material.color;
			clr.a = 0f;
			trans.GetComponent<SpriteRenderer>().material.color = clr;
		}
	}

	public void ShowIngameHelp(){

		leftlean.gameObject.SetActive (true);
		rightlean.gameObject.SetActive (true);
		forwardbtn.gameObject.SetActive (true);
		backwardbtn.gameObject.SetActive (true);


		// Counted from ShowIngameHelp, each hint is visible over these spans: forward 0.2–2.5 s,
		// backward 2.5–4.5 s, left lean 4.2–6.0 s, right lean 5.5–7.2 s. Each fade takes 0.5 s.
		iTween.FadeTo (leftlean.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 4.2f));
		iTween.FadeTo (leftlean.gameObject, iTween.Hash ("alpha", 0, "time", 0.5f, "delay", 5.5f));
		
		iTween.FadeTo (forwardbtn.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.2f));
		iTween.FadeTo (forwardbtn.gameObject, iTween.Hash ("alpha", 0, "time", 0.5f, "delay", 2f));
		iTween.FadeTo (backwardbtn.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 2.5f));
		iTween.FadeTo (backwardbtn.gameObject, iTween.Hash ("alpha", 0, "time", 0.5f, "delay", 4f));
		
		iTween.FadeTo (rightlean.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 5.5f));
		iTween.FadeTo (rightlean.gameObject, iTween.Hash ("alpha", 0, "time", 0.5f, "delay", 6.7f));
		
	}
	
	/// <summary>
	/// Clicking the object's collider hides the hints before the sequence finishes.
	/// </summary>
	void OnMouseDown () {
		gameObject.SetActive (false);
	}
}
