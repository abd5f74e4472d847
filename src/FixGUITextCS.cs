/*
 * Once at start, writes ArabicFixer.Fix of text, using both flags, into this object's GUIText.
 */
using UnityEngine;
using ArabicSupport;

public class FixGUITextCS : MonoBehaviour {
	
	public string text;
	public bool tashkeel = true;
	public bool hinduNumbers = true;
	
	void Start() {
		gameObject.GetComponent<GUIText>().text = ArabicFixer.Fix(text,tashkeel,hinduNumbers);
	}
	
	void Update() {	
	}
}
