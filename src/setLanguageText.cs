/*
 * Localizes the UI Text or TextMesh on its GameObject from languageSetup.langObj, using
 * txtAttribute or the object's name as the key. While enabled it listens to languageSetupEvent, so
 * each language change reruns setText, which sets the font size, turns underscores into line
 * breaks and picks a font by language position.
 */
using UnityEngine;
using UnityEngine.UI;

public class setLanguageText : MonoBehaviour {
	
	public string txtAttribute=string.Empty;
	public string[] txtAttributeMultiple;
	public bool MultipleString=false;
	
	Text txtRef;
	TextMesh txtmeshRef;
	string textFrmXml;
	/// <summary>
	/// isFB_Txt forces the key to the object name on every call; isButton selects the button sizing
	/// and font rules.
	/// </summary>
	public bool isFB_Txt,isButton;
	/// <summary>
	/// Zero leaves the size alone, and any positive value enables the sizing rules in setText.
	/// </summary>
	public int txtFontSize=0;
	public bool meshText;
	
	string englishtextFrmXml;
	void Awake()
	{
	}
	// Use this for initialization
	void Start () {
		
		if(txtAttribute.Equals (string.Empty))
		{
			txtAttribute=gameObject.name;
		}
		if(meshText)
		{
			txtmeshRef = GetComponent<TextMesh>();
		}
		else
		{
			txtRef = GetComponent<Text>();
		}

		setText();
	}
	
	void Update () {
	}
	
	/// <summary>
	/// On the first activation this runs before Start, so the key may still be empty. Start then
	/// fills it from the object name and sets the text again.
	/// </summary>
	void OnEnable()
	{
		languageSetup.languageSetupEvent+=languageSetupEventHandler;
		if(meshText)
		{
			if(!txtmeshRef)
			{
				txtmeshRef = GetComponent<TextMesh>();
			}
		}			
		else if(!txtRef)
		{			
			txtRef = GetComponent<Text>();
		}
		setText();
	}
	
	void OnDisable()
	{
		languageSetup.languageSetupEvent-=languageSetupEventHandler;
	}
	
	public void setText()
	{
		if(isFB_Txt)
		{
			txtAttribute=transform.gameObject.name;
		}
		if(MultipleString)
		{
			// The integer Random.Range excludes its top, so any entry can be drawn. A new one is
			// drawn on each language change or re-enable, and the array must not be empty.
			txtAttribute=txtAttributeMultiple[UnityEngine.Random.Range(0,txtAttributeMultiple.Length)];
		}
		textFrmXml=languageSetup.langObj.getTxtFromXml(txtAttribute.ToLower());
		englishtextFrmXml=languageSetup.langObj.getEnglishTxtFromXml(txtAttribute.ToLower());

		// Buttons are checked first, so they never get ratio scaling. At CurrentlangIndex 6 a size
		// of 40 becomes 19 for a TextMesh and 25 for a UI Text.
		if(txtFontSize>0 && isButton)
		{
			if(languageSetup.CurrentlangIndex==6){
			if(meshText)
				
			{
				txtmeshRef.fontSize=txtFontSize-21;
				
			}
			else
			{
				txtRef.fontSize=txtFontSize-15;
			}
			}
			else if(meshText)
				
			{
				txtmeshRef.fontSize=txtFontSize;
				
			}
			else
			{
				txtRef.fontSize=txtFontSize;
			}
		
		}else if(txtFontSize>0 && textFrmXml.Length > englishtextFrmXml.Length)
		{
			// Scales by the length ratio, using integer division, plus 5, never above the set size.
			// For example, size 40 with 10 English characters and 20 translated gives 40*10/20 + 5 = 25.
			int newFontSize= ((englishtextFrmXml.Length*txtFontSize)/textFrmXml.Length);
			if(meshText)
			{
				txtmeshRef.fontSize=Mathf.Min(newFontSize+5,txtFontSize);
				
			}
			else
			{
				txtRef.fontSize=Mathf.Min(newFontSize+5,txtFontSize);
			}
		}
		else if(txtFontSize > 0 && languageSetup.langObj.selectedLanguageIndex >5)
		{
		
			int newFontSize= (txtFontSize-1);
			if(meshText)
			{
				txtmeshRef.fontSize=newFontSize;
				
			}
			else
			{
				txtRef.fontSize=newFontSize;
			}
		}
		else if(txtFontSize > 0)
		{
			// Otherwise the set size comes back, after a language that changed it.
			if(meshText)
			{
				txtmeshRef.fontSize=txtFontSize;
			}
			else
			{
				txtRef.fontSize=txtFontSize;
			}
		}
		// A missing translation leaves text and font unchanged, though the size rules above have
		// already run.
		if(!textFrmXml.Equals(string.Empty))
		{
			string[] splitChar;
			splitChar=textFrmXml.Split('_');
			textFrmXml=splitChar[0];
			if(splitChar.Length>1)
			{
				for(int i=1;i<splitChar.Length;i++)
				{
					textFrmXml=textFrmXml+"\n"+splitChar[i];
				}
			}
            int langVal = Mathf.Clamp(languageSetup.langObj.index - 1, 0, languageSetup.langObj.LanguageFonts.Length - 1);
			
			// Here index equals CurrentlangIndex + 1. Positions 0 to 6 get buttonsFont or
			// LanguageFonts[1], position 7 gets LanguageFonts[2], and from 8 on the blocks below
			// override this. LanguageFonts needs at least three entries.
			if(languageSetup.langObj.index<=7 && isButton)
			{
				if(meshText)
				{
					txtmeshRef.font=languageSetup.langObj.buttonsFont;
				}
				else
				{
					txtRef.font=languageSetup.langObj.buttonsFont;
				}
				
			}
			else if(languageSetup.langObj.index<=7 && !isButton)
			{
				if(meshText)
				{
					txtmeshRef.font=languageSetup.langObj.LanguageFonts[1];
				}
				else
				{
					txtRef.font=languageSetup.langObj.LanguageFonts[1];
				}
				
			}
			
			else
			{
				if(meshText)
				{
					txtmeshRef.font=languageSetup.langObj.LanguageFonts[2];
				}
				else
				{
					txtRef.font=languageSetup.langObj.LanguageFonts[2];
				}
				
			}
			
			if(  languageSetup.CurrentlangIndex>=8)
			{
				if(meshText)
				{
					txtmeshRef.font=languageSetup.langObj.buttonsFont;
				}
				else
				{
					txtRef.font=languageSetup.langObj.LanguageFonts[1];
				}
			}


			if(  languageSetup.CurrentlangIndex>=11)
			{
				if(meshText)
				{
					txtmeshRef.font=languageSetup.langObj.buttonsFont;
				}
				else
				{
					txtRef.font=languageSetup.langObj.LanguageFonts[1];
				}
			}

			if(meshText)
			{
				txtmeshRef.text=textFrmXml;
				
			}
			else
			{
				txtRef.text=textFrmXml;
			}
			
		}
	}
	
	
	public void languageSetupEventHandler()
	{
		setText();
	}
	
}
