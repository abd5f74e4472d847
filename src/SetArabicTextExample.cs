/*
 * At start, fills this object's UI Text with the raw text followed by its ArabicFixer.Fix form,
 * with both flags off.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class SetArabicTextExample : MonoBehaviour {
	
	public string text;
	
	void Start() {

		GetComponent<Text>().text = "This sentence (wrong display):\n" + text + "\n\nWill appear correctly as:\n" + ArabicFixer.Fix(text,false,false);
	}
	
	void Update() {	
	}
}
