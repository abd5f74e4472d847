/*
 * Loads the translation table from the Resources text asset MultiLanguage_bike and serves strings
 * by key. Rows are tab-separated: the first row names the languages from column 1 on, and each
 * later row holds a key then one value per language. ExecuteText builds an English dictionary and
 * one for the chosen language, then raises languageSetupEvent so listening text and image
 * components refresh. The instance survives scene loads, is reachable as langObj, and reloads
 * through ReadXML when GameConfigs2015 raises UpdateLangXMLEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Xml;
using System.Threading;
using System.Diagnostics;
using UnityEngine.UI;
using ArabicSupport;
using Debug = UnityEngine.Debug;


public class languageSetup : MonoBehaviour
{
	public const string DOWNLOAD_XML_URL = "http://languages.example/languageDoc.xml";
	
	internal static XmlDocument xmlLangDoc;
	private Thread thread;
	private static Stopwatch sw;
	private bool isXmlDownloaded =false;
	public XmlNode selectedLanguage;
	/// <summary>
	/// Set in Awake; setLanguageText and setLanguageImg reach the loaded data through it.
	/// </summary>
	public static languageSetup langObj;
	
	static WebClient webClient=new WebClient ();
	public string localLanguage;
	/// <summary>
	/// This is the one-based column, while CurrentlangIndex is the zero-based position in
	/// languagesList; for the second language these are 2 and 1.
	/// </summary>
	public int selectedLanguageIndex;
	public static int CurrentlangIndex=0;
	string returnedTxt=string.Empty;
	public string resLoadPath;
	public delegate void langSetup();
	public static event langSetup languageSetupEvent;

	public List<string> languagesList=new List<string>();
	public Font[] LanguageFonts;
	public Font buttonsFont;

	[HideInInspector]
	public string[] AllDataInRows;
	/// <summary>
	/// Keys are stored as written in column 0, and callers lowercase the keys they look up, so
	/// column 0 must be lowercase to match.
	/// </summary>
	public static Dictionary<string,string> AllAttributes;
	public static Dictionary<string,string> AllAttributesEnglish;
	public List<GameObject> DisableThings;
	[HideInInspector]
	public int index;
	string textFrmXml;
	// Use this for initialization
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		langObj = this;
		GameConfigs2015.UpdateLangXMLEvent+=ReadXML;

		webClient.DownloadFileCompleted += new AsyncCompletedEventHandler (this.Completed);
		resLoadPath="english/";
		// Loading in Awake builds the dictionaries before the Start of components in the same
		// scene.
		loadXmlData();
	}

	void Start () {
		Invoke("enableThings",2);
	}
	void enableThings()
	{
		// A non-empty list must hold at least two entries; only the first two are activated, two
		// seconds after Start.
		if(DisableThings.Count>0)
		{
			DisableThings[0].gameObject.SetActive(true);
			DisableThings[1].gameObject.SetActive(true);
		}
	}
	void Update () {
		// The flag hands the reload to the main thread, where Resources.Load has to run.
		if(isXmlDownloaded)
		{
			isXmlDownloaded=false;
			loadXmlData();
		}
	}

	void loadXmlData()
	{
		Debug.LogWarning("loadXmlData");
		readLocalData();
	}
	
	void readLocalData()
	{
		Debug.LogWarning("language setup Reading xml from resources..");
		xmlLangDoc = new XmlDocument();
		// The asset must exist, because its text is read without a null check.
		TextAsset xmldata=Resources.Load("MultiLanguage_bike") as TextAsset;
		ExecuteText(xmldata.text);
	}

	public void ReadXML()
	{	
			Debug.LogWarning("Updating language XML.. Version number changed");
			loadXmlData();

	}

	public static void DownloadXML()
	{
		Debug.LogWarning("LanguageSetup Download started");
	}
	private void Completed(object sender, AsyncCompletedEventArgs e)
	{
		sw.Reset();
		isXmlDownloaded=true;
		Debug.LogWarning("language xml Download Completed in callback");
		thread.Abort();
	}
	public void ExecuteText(string str)
	{
		// Rows split on '\n' only, so a '\r' from Windows line endings stays in the last cell.
		// Each row after the header needs a cell for every language column, since the builders
		// read str[index] directly, and an empty trailing row has just one cell.
		AllDataInRows=SplitText(str,'\n');
		
		// getting language names
		string[] LanguagesString = SplitText(AllDataInRows[0],'\t');
		
		string SelectedLang=SelectedLanguage();

		languagesList.Clear();
		// Header column 0 is the key column and is skipped, so list position i matches column i+1.
		for(int i=1; i<LanguagesString.Length; i++)
		{
			languagesList.Add(LanguagesString[i].ToLower());
		}
		// A language with no column (e.g. "chinesesimplified") falls back to English.
		if(!languagesList.Contains(SelectedLang.ToLower()))
		{
			SelectedLang="english";
			PlayerPrefs.SetString("selectedLanguage",SelectedLang);
		}



		// The English dictionary is kept as well, because setLanguageText compares translated
		// length against it; built first, as the event of setLanguage already reads it.
		setEnglishLanguage("english");
		// Called last so the shared index field ends on the selected language's column, which
		// setLanguageText reads.
		setLanguage(SelectedLang);
	
	}


	string SelectedLanguage()
	{

		// A system language such as French becomes "french" and is used only if it matches a
		// header name.
		localLanguage=Application.systemLanguage.ToString().ToLower();
	Debug.LogError(localLanguage+" : lan");
		// The device language is stored only on the first run; after that, the saved choice wins.
		if(!PlayerPrefs.HasKey("selectedLanguage") )
		{
			PlayerPrefs.SetString("selectedLanguage",localLanguage);
		}
		else{
			localLanguage = PlayerPrefs.GetString("selectedLanguage",localLanguage);
		}
		return localLanguage;
	}


	private string[] SplitText(string info, char splitChar)
	{
		string[] splitString;
		splitString = info.Split(splitChar);
		return splitString;
	}


	public void setEnglishLanguage(string localLang)
	{
		// Shares the index field with setLanguage. A missing English column logs and leaves
		// AllAttributesEnglish as it was.
		index = -1;
		
		for(int i=0; i<languagesList.Count; i++)
		{
			if(localLang.ToLower() == languagesList[i])
			{
				index = i+1;
				break;
			}
		}
		if(index==-1)
		{
			Debug.LogError("Language not found");
			return;
		}
		
		if(AllDataInRows.Length > 0)
		{
			// Rebuilt on each load; Dictionary.Add throws when a key repeats in column 0.
			AllAttributesEnglish = new Dictionary<string,string> ();
		}
		
		for(int i=1; i<AllDataInRows.Length;i++)
		{
			string[] str=SplitText(AllDataInRows[i],'\t');
			AllAttributesEnglish.Add(str[0],str[index]);
		}
	}

	public void setLanguage(string localLang)
	{
		// Does not write PlayerPrefs, so the next load returns to the saved language unless the
		// caller stores this one.
		localLanguage=localLang.ToLower();
		index = -1;
		
		for(int i=0; i<languagesList.Count; i++)
		{
			Debug.LogError(localLang.ToLower()+" aa : "+languagesList[i]+" = "+(localLang.ToLower() == languagesList[i]));

			if(localLang.ToLower() == languagesList[i])
			{
				index = i+1;
				// The folder setLanguageImg loads sprites from, such as "french/".
				resLoadPath = languagesList[i] + "/";
				CurrentlangIndex=i;
				GameConfigs2015.langNum = i;
				break;
			}
		}

		// An unknown name keeps the previous dictionary and path but leaves index at -1, and
		// raises no event.
		if(index==-1)
		{
			Debug.LogError("Language not found");
			return;
		}

		selectedLanguageIndex=index;
		
		if(AllDataInRows.Length > 0)
		{
			AllAttributes = new Dictionary<string,string> ();
		}
		
		for(int i=1; i<AllDataInRows.Length;i++)
		{
			string[] str=SplitText(AllDataInRows[i],'\t');
			AllAttributes.Add(str[0],str[index]);
		}

		if(languageSetupEvent!=null)
		{
			languageSetupEvent();
		}
	}


	/// <summary>
	/// Unknown keys give an empty string, which setLanguageText treats as leaving the text alone.
	/// At CurrentlangIndex 11 the value also passes through ArabicFixer.Fix.
	/// </summary>
	public string getTxtFromXml(string attributeValue)
	{

		returnedTxt=string.Empty;
		
		if( AllAttributes.ContainsKey(attributeValue) )
		{
			
			returnedTxt = AllAttributes[attributeValue];
			if(CurrentlangIndex==11)
			{
				Debug.Log(AllAttributes[attributeValue]+"  arabicc "+returnedTxt);
				returnedTxt=ArabicFixer.Fix(returnedTxt);

			}
		}
		
		return returnedTxt;
	}
	/// <summary>
	/// Reverses by char, so "abc" becomes "cba".
	/// </summary>
	public static string Reverse(string s)
	{
		char[] charArray = s.ToCharArray();
		System.Array.Reverse(charArray);
		return new string(charArray);
	}
	public string getEnglishTxtFromXml(string attributeValue)
	{
		
		returnedTxt=string.Empty;
		
		if(AllAttributesEnglish.ContainsKey(attributeValue))
		{
			returnedTxt=AllAttributesEnglish[attributeValue];
			
		}
		return returnedTxt;
	}

	/// <summary>
	/// Lowercases the key and turns each underscore into a line break, so "tap_to_play" prints on
	/// three lines; unknown keys give an empty string.
	/// </summary>
	public string getNsetText(string attributeValue)
	{
		
		textFrmXml=getTxtFromXml(attributeValue.ToLower());
		if(!textFrmXml.Equals(string.Empty)){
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
		}
		return textFrmXml;
	}
}
