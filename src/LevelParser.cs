/*
 * Loads user-made levels from PlayerPrefs or a remote store, saves the editor's objects back, and
 * runs a countdown and a version check. A level is an XML document whose levels root carries sky,
 * end distance, code and name, with one el child per object. Parsing stores the el nodes in the
 * static allnodes and loads a scene, after which loadMyObjectsAfterSceneLoad instantiates them.
 * Saving goes the other way: getallobj_str serializes MainView.allobjs, then either localSaveFun
 * or the remote save plus funtoRunAfterSavetoPlayfab records the level in underscore-joined
 * PlayerPrefs lists. Update drives the remote-load hand-off, taps on the update popup and the
 * timer.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Net;
using System.IO;
using System.Globalization;
using System.Security;
using UnityEngine.UI;
using ArabicSupport;
public class LevelParser : MonoBehaviour
{
    /// <summary>
    /// Countdown state, read and written only by Update; sec counts down inside the current minute,
    /// while min and hou hold whole units.
    /// </summary>
    string timedis;
    float sec;
    int min = 0;
    int hou = 0;
    public static bool startime = false;
    public static GUIText displaytimer;
    /// <summary>
    /// Set in Start; because the object survives scene loads, other scripts can reach the instance
    /// through this field after a scene change.
    /// </summary>
    public static LevelParser mee;
    /// <summary>
    /// Code of the level being loaded, set by getLevelDataAt with '#' inserted for local levels;
    /// after the scene change, loadMyObjectsAfterSceneLoad uses it as the PlayerPrefs key prefix.
    /// </summary>
    static string levelpath;

	public GUIStyle spublishStyle;
    public static bool dialychallenge = false;
    public GameObject loadingscreen;
    public GUITexture preloaderScreen;
    public GUITexture updateBtn;
    public GUITexture UpdatePopup;
    public GUITexture CloseBtn;
    public GUITexture publishpopup;
    public GUITexture publishpopupokbtn;
    public Material[] skybox;
    public bool parseOneLevelReady = false;
    public XmlDocument Onelevel;
    /// <summary>
    /// Last serialized level, filled by saveToServer before localSaveFun writes it or it is sent
    /// remotely.
    /// </summary>
    private string XmlizedString = "<main></main>";
    string[] atoz = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "k", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

  

    // Use this for initialization
    void Start()
    {
        loadingscreen.gameObject.SetActive(false);
        // Kept across scene loads so mee stays valid after parseLevelXMAndLCreateObjs switches to
        // another scene.
        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(this);
        mee = this;
        startime = true;
        sec = 0f;
        min = 0;
        hou = 0;
        displaytimer = GameObject.Find("CountDowntimer").GetComponent<GUIText>();
        // Font size scales with screen width: 1920 pixels gives 32.
        displaytimer.fontSize = Screen.width / 60;
        // Both lists start as empty strings; later appends test Length < 2 so the first code is
        // added without a leading '_'.
        if (!PlayerPrefs.HasKey("ulevelss"))
        {
            PlayerPrefs.SetString("ulevelss", string.Empty);
        }
        if (!PlayerPrefs.HasKey("createulevels"))
        {
            PlayerPrefs.SetString("createulevels", string.Empty);
        }

        print("facebook Inteddd..");
        // Runs the version check once per start, as a coroutine so the download doesn't block the
        // frame.
        StartCoroutine("getCurrentVerion");
    }
    public void getLevelDataAt(string id, bool local)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            print("no internet connection Error..");
            gameConfigs.mee.jarToast(" No Internet connection");
            loadingscreen.gameObject.SetActive(false);
        }
        print("InterNet..?" + Application.internetReachability);
        
        // Clears the objects of any previously loaded level; removing index 0 on each pass empties
        // the list, and Destroy takes effect at frame end.
        while (MainView.allobjs.Count > 0)
        {
            Destroy(MainView.allobjs[0]);
            MainView.allobjs.RemoveAt(0);

        }
        levelpath = id;
        if (local)
        {

            // Local keys carry '#' after the sixth character, e.g. id "123456789" gives
            // "123456#789"; the id needs at least six characters or Insert throws.
            levelpath = levelpath.Insert(6, "#");
            Debug.Log("started loading Locallll level xml..."+levelpath + " data=" + PlayerPrefs.GetString(levelpath));

            XmlDocument xmlDoc = new XmlDocument();
            // The key must hold a level XML; LoadXml throws on an empty or malformed string.
            xmlDoc.LoadXml(PlayerPrefs.GetString(levelpath));
            parseLevelXMAndLCreateObjs(xmlDoc);
            return;
        }
        else
        {
            ShowLoading();

            Debug.Log("started loading Serverrrrr level xml....w8");
            if (levelpath.Split('#').Length < 1)
            {
                Debug.LogError("Level Formate Must be 567890#1 or 5435345#2 like that..!");
            }
            // Returns with no result; the level is built later, when readDataOneLevelready finds
            // Onelevel filled.
            getOneLevelFromParse(levelpath);

        }
    }

    void ShowLoading()
    {
        loadingscreen.gameObject.SetActive(true);
    }

    void HideLoading()
    {
        loadingscreen.gameObject.SetActive(false);
    }
   
    public void getOneLevelFromParse(string namee)
    {
        PlayFabHandler.Instance.GetULevelData(namee, string.Empty, string.Empty);
    }

    /// <summary>
    /// Finishes a remote load: builds the level from Onelevel, then appends its levelcode to the
    /// played list and reports it. For example, stored "0_a" becomes "0_a_b" for code "b". A null
    /// Onelevel only hides the loading screen and shows the toasts.
    /// </summary>
    public void readDataOneLevelready()
    {
        if (Onelevel != null)
        {
            loadingscreen.gameObject.SetActive(false);
            parseLevelXMAndLCreateObjs(Onelevel);
            Debug.Log("one level " + Onelevel.InnerXml);

            string levelCode = PlayerPrefs.GetString("iplayedtheselevels", "0") +"_"+ Onelevel.DocumentElement.GetAttribute("levelcode");
            PlayerPrefs.SetString("iplayedtheselevels", levelCode);
            PlayFabHandler.Instance.setUserPlayedDataToCloud(Onelevel.DocumentElement.GetAttribute("levelcode"));
        }
        else
        {
            gameConfigs.mee.jarToast("Invalid Code");
            loadingscreen.gameObject.SetActive(false);
            gameConfigs.mee.jarToast("Please Check Level Code or Internet connection Error...!");
        }
    }

    /// <summary>
    /// Reads the same header as parseLevelXMAndLCreateObjs and fills allnodes, but opens the level
    /// popup with the code instead of loading a scene. A skyno of "3_2" gives skybox 3 and end
    /// distance 2; a skyno without '_' throws.
    /// </summary>
    public void GetPlayerData_display(XmlDocument xmlDoc)
    {
        allnodes = xmlDoc.GetElementsByTagName("el"); // array of the level nodes. 
        XmlNodeList lvl = xmlDoc.GetElementsByTagName("levels");

        Debug.Log("found all objects in XMl= " + lvl.ToString());
        string[] sky = lvl[0].Attributes.GetNamedItem("skyno").Value.Split('_');
        Menu.skyboxnumber = int.Parse(sky[0]);
        Menu.lvldistance = int.Parse(sky[1]);

        string levelname = lvl[0].Attributes.GetNamedItem("levelname").Value;
        string levelcode = lvl[0].Attributes.GetNamedItem("levelcode").Value;
        Menu._playername = levelname;
        print(levelname + " level loaded and skyno==" + Menu.skyboxnumber + " end distanceis=" + Menu.lvldistance);
        // now allnodes is an array of all your nodes.
        Debug.Log("found all objects in XMl= " + allnodes.Count);

        SliderControlVertical.mee.Openpoplevel(levelcode); 
    }


    /// <summary>
    /// Static so the el nodes survive the scene change between parsing and
    /// loadMyObjectsAfterSceneLoad; it is null until a level is parsed.
    /// </summary>
    private static System.Xml.XmlNodeList allnodes;
    private byte[] bytes;
    public bool UploadError;

    /// <summary>
    /// The scene is chosen by prevCreated.lvledit: LevelEditor when editing, else LEVEL_USERS;
    /// objects are created only after that scene has loaded.
    /// </summary>
    void parseLevelXMAndLCreateObjs(XmlDocument xmlDoc)
    {
        print("level loaded and skyno before==" + Menu.skyboxnumber);
        allnodes = xmlDoc.GetElementsByTagName("el"); // array of the level nodes. 
        XmlNodeList lvl = xmlDoc.GetElementsByTagName("levels");
        string[] sky = lvl[0].Attributes.GetNamedItem("skyno").Value.Split('_');
        Menu.skyboxnumber = int.Parse(sky[0]);
        Menu.lvldistance = int.Parse(sky[1]);
        Menu._playername = lvl[0].Attributes.GetNamedItem("levelname").Value;
        print("level loaded and skyno==" + Menu.skyboxnumber + " end distanceis=" + Menu.lvldistance);
        // now allnodes is an array of all your nodes.
        Debug.Log("found all objects in XMl= " + allnodes.Count);
        if (prevCreated.lvledit)
        {
            print("rrr");
            loading.LoadTheLevel("LevelEditor");
        }
        else
        {
            loading.LoadTheLevel("LEVEL_USERS");
        }
    }

    /// <summary>
    /// Must run after a parse has set allnodes. Each el needs name, xx, yy, rotz and scalex. The
    /// prefab comes from Resources/OBJECTS/&lt;name&gt;, is placed at z 0, is turned only about z,
    /// and has only its x scale replaced.
    /// </summary>
    public static void loadMyObjectsAfterSceneLoad()
    {
        foreach (XmlNode node in allnodes)
        {
            string name = node.Attributes.GetNamedItem("name").Value;
            string x = node.Attributes.GetNamedItem("xx").Value;
            string y = node.Attributes.GetNamedItem("yy").Value;
            string rot = node.Attributes.GetNamedItem("rotz").Value;
            string sca = node.Attributes.GetNamedItem("scalex").Value;

            // Numbers are saved and read with "." whatever the device culture, so a level loads the
            // same everywhere.
            GameObject go1 = (GameObject)Instantiate(Resources.Load("OBJECTS/" + name), new Vector3(float.Parse(x, CultureInfo.InvariantCulture), float.Parse(y, CultureInfo.InvariantCulture), 0f), Quaternion.identity);
            go1.transform.eulerAngles = new Vector3(0f, 0f, float.Parse(rot, CultureInfo.InvariantCulture));
            go1.transform.localScale = new Vector3(float.Parse(sca, CultureInfo.InvariantCulture), go1.transform.localScale.y, go1.transform.localScale.z);
            // The name is reset to the prefab name so that getallobj_str writes a loadable name
            // back, without the "(Clone)" suffix Instantiate adds.
            go1.name = name;
            MainView.allobjs.Add(go1);
            if (prevCreated.lvledit)
            {
                // Editor mode also needs each object in the editor's inventory list.
                RTController.InventortList.Add(go1);
            }
        }
        Debug.Log(" before setting lvl dist " + GameObject.Find("LevelComplete_End") + " and " + GameObject.Find("Endpoint" + Menu.lvldistance));
        // The finish marker is moved to Endpoint plus the distance, e.g. lvldistance 2 picks
        // Endpoint2.
        if (GameObject.Find("LevelComplete_End"))
        {
            GameObject.Find("LevelComplete_End").transform.position = GameObject.Find("Endpoint"+Menu.lvldistance).transform.position;
            Debug.Log(" levelEndPoint position has been set to "+Menu.lvldistance);
        }

        print(PlayerPrefs.GetString("ulevelss") + "...levelpath" + levelpath);
        //store all levels data if only its not prev;
        
        if (!PlayerPrefs.GetString("ulevelss").Contains(levelpath))
        {
            print("loadMyObjectsAfterSceneLoad saved levelcodes in local database=" + PlayerPrefs.GetString("ulevelss"));
            print(PlayerPrefs.GetString("ulevelss").Length + "    Length");
            // The first code goes in without a separator and later ones get '_' in front, so codes
            // a and b give "a_b".
            if (PlayerPrefs.GetString("ulevelss").Length < 2)
            {
                PlayerPrefs.SetString("ulevelss", PlayerPrefs.GetString("ulevelss") + levelpath);

            }
            else
            {
                PlayerPrefs.SetString("ulevelss", PlayerPrefs.GetString("ulevelss") + "_" + levelpath);
            }

            // Sky and name are kept under keys prefixed by the level code.
            PlayerPrefs.SetInt(levelpath + "skyboxnumber", Menu.skyboxnumber);
            PlayerPrefs.SetString(levelpath + "uname", Menu._playername);
        }
    }


    // This creats XMl :)
    public static string _FileName = "dummy";

    
    /// <summary>
    /// UTF8Encoding.GetBytes gives the bytes without a byte order mark.
    /// </summary>
    private byte[] StringToUTF8ByteArray(string pXmlString)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        Byte[] byteArray = encoding.GetBytes(pXmlString);
        return byteArray;
    }
    
    /// <summary>
    /// Saves only in the LevelEditor scene. Editing reuses the level's stored name. A new level
    /// bumps Levels_created (unset counts as 1, so the first new level is number 2) and then takes
    /// its id from randomIDGenerator, which must come after the bump. _FileName must be set before
    /// getallobj_str runs, because it is written as the levelcode.
    /// </summary>
    public void saveToServer(bool local)
    {
        if (Application.loadedLevelName!= "LevelEditor")
        {
            print("you are not into LevelEditor saveToServer Not Works..");
            return;
        }
        if (prevCreated.lvledit)
        {
            _FileName = prevCreated.overwriteLevelName;
            print("Same file saving Overwrite...");
        }
        else
        {
            PlayerPrefManager.setIntVal(PlayerPrefManager.Levels_created,PlayerPrefManager.getIntVal(PlayerPrefManager.Levels_created,1)+1);
            _FileName = randomIDGenerator();
            print("New file saving..."+_FileName);
            // The updated count is also sent as the levelscreated statistic.
            PlayFabHandler.Instance.SetPlayerStatistics(new string[] { "levelscreated" }, new string[] { PlayerPrefManager.getIntVal(PlayerPrefManager.Levels_created, 1).ToString() });
        }


        // Serialized once here, for both the local and the remote path.
        XmlizedString = getallobj_str();
        if (local)
        {
            localSaveFun();
            return;
        }
        if (loadingscreen)
        {
            loadingscreen.gameObject.SetActive(true);
        }
        
        bytes = StringToUTF8ByteArray(XmlizedString);
        // The XML is stored as player data under the level id; funtoRunAfterSavetoPlayfab does the
        // bookkeeping for this path.
        PlayFabHandler.Instance.SetPlayerData(new string[] { _FileName }, new string[] { XmlizedString });

    }

    public void funtoRunAfterSavetoPlayfab()
    {
        if (loadingscreen)
        {
            loadingscreen.SetActive(false);
        }
        {
            // Appended with a leading '_' every time, so the list grows even when a level is saved
            // again.
            PlayerPrefs.SetString("lastlevel", PlayerPrefs.GetString("lastlevel") + "_" + _FileName);
        }

        MainView.mee.checkLevels();
        print("xml saving done in server" + _FileName);

        
        LevelEditorController.instance.ShowPublish(_FileName + string.Empty);

        // Wrapping both sides in '_' matches whole codes only: "a#21" becomes "_a#21_", which does
        // not contain "_a#2_".
        if (!("_" + PlayerPrefs.GetString("createulevels") + "_").Contains("_" + _FileName + "_"))
        {
            print("saved level in local database=" + PlayerPrefs.GetString("createulevels"));
            if (PlayerPrefs.GetString("createulevels").Length < 2)
            {
                PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + _FileName);

            }
            else
            {
                PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + "_" + _FileName);
            }
            PlayerPrefs.SetInt(_FileName + "skyboxnumber", Menu.skyboxnumber);
            PlayerPrefs.SetInt(_FileName + "lvldistance", Menu.lvldistance);
            PlayerPrefs.SetString(_FileName + "uname", PlayerPrefs.GetString(PlayerPrefManager.Last_UserName));
        }
        // Set on every remote save, also for a level already in the list.
        PlayerPrefs.SetString(_FileName + "ispublished", "true");
        print("sam allcreatedlevels stored=" + PlayerPrefs.GetString("createulevels") + " ispublished data=" + _FileName + "ispublished");

        print("storeToServer success...");
    }


    /// <summary>
    /// Writes the XML under the level id. On a level's first save it is registered as unpublished,
    /// and prevCreated is switched to edit mode with this id. The next saveToServer then overwrites
    /// the level instead of making a new id.
    /// </summary>
    void localSaveFun()
    {
        PlayerPrefs.SetString(_FileName, XmlizedString);
        if (!("_" + PlayerPrefs.GetString("createulevels") + "_").Contains("_" + _FileName + "_"))
        {
            print("saved prev level in local database=" + PlayerPrefs.GetString("createulevels"));
            if (PlayerPrefs.GetString("createulevels").Length < 2)
            {
                PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + _FileName);

            }
            else
            {
                PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + "_" + _FileName);
            }
            PlayerPrefs.SetInt(_FileName + "skyboxnumber", Menu.skyboxnumber);
            PlayerPrefs.SetInt(_FileName + "lvldistance", Menu.lvldistance);
            PlayerPrefs.SetString(_FileName + "ispublished", "false");
            PlayerPrefs.SetString(_FileName + "uname", PlayerPrefs.GetString(PlayerPrefManager.Last_UserName));
            
            prevCreated.overwriteLevelName = _FileName;
            prevCreated.lvledit = true;
        }
        print("saved to local =" + PlayerPrefs.GetString("createulevels") + " " + _FileName + "uname=" + PlayerPrefs.GetString(_FileName + "uname"));
    }

    /// <summary>
    /// Joins the user name, '#', and the current created-level count, e.g. "abc#2".
    /// </summary>
    string randomIDGenerator()
    {
        return PlayerPrefs.GetString("playfabuserName") + "#" + PlayerPrefManager.getIntVal(PlayerPrefManager.Levels_created, 1).ToString();
    }
    /// <summary>
    /// Mirrors loadMyObjectsAfterSceneLoad: one el per object, with invariant-culture numbers, so a
    /// saved level parses on any device locale.
    /// </summary>
    string getallobj_str() //converts all objs into string
    {
        // Values go between single quotes; the user name is escaped, so a "'" or "<" in it still
        // gives XML that loads.
        string Level_skyandlastcameradistancefromzero = "<levels skyno='" + Menu.skyboxnumber + "_" + Menu.lvldistance + "' levelcode='" + _FileName
            + 
            "' levelname='" +SecurityElement.Escape(PlayerPrefs.GetString(PlayerPrefManager.Last_UserName))+
            "'>";
        print("getAllObjs=" + MainView.allobjs + "_" + MainView.allobjs.Count);
        foreach (GameObject go in MainView.allobjs)
        {
            // Destroyed objects still in the list test false here and are skipped.
            if (go)
            {
                Level_skyandlastcameradistancefromzero = Level_skyandlastcameradistancefromzero + "<el name='"
                 + go.name + "' xx='"
                 + go.transform.position.x.ToString(CultureInfo.InvariantCulture) + "' yy='"
                 + go.transform.position.y.ToString(CultureInfo.InvariantCulture) + "' rotz='"
                 + go.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture) + "' scalex='"
                 + go.transform.localScale.x.ToString(CultureInfo.InvariantCulture) +
                 "' />";
            }
        }
        Level_skyandlastcameradistancefromzero = Level_skyandlastcameradistancefromzero + "</levels>";
        Debug.Log("Saving XML=" + Level_skyandlastcameradistancefromzero);
        return Level_skyandlastcameradistancefromzero;
    }
    void Update()
    {
        // The flag is cleared before the call, so each time it is set the level is built once.
        if (parseOneLevelReady)
        {
            parseOneLevelReady = false;
            readDataOneLevelready();
        }
        if (Input.GetMouseButtonDown(0))
        {
            forerrorpop(Input.mousePosition);
        }
        // A daily challenge restarts the clock at 23:59:60; the check at the end then sees sec
        // above zero and turns startime on for the next frame.
        if (dialychallenge)
        {
            dialychallenge = false;
            sec = 60f;
            min = 59;
            hou = 23;
        }
        if (startime)
        {
            sec -= Time.deltaTime;
            // Minutes drop when seconds reach floor 0; at min 0 an hour is taken and minutes reset
            // to 60, until the last hour runs out.
            if (Mathf.Floor(sec) == 0 && min != 0)
            {
                sec = 60;
                min = min - 1;
            }
            if (min == 0)
            {
                hou = hou - 1;
                if (hou < 0)
                {
                    hou = 0;
                }
                else
                {
                    min = 60;
                }
            }
            timedis = (hou).ToString() + ":" + (min).ToString() + ":" + Mathf.Floor(sec).ToString();
            displaytimer.text = timedis;
        }
        // startime follows sec every frame: any positive sec, set here or elsewhere, starts the
        // countdown, and reaching zero stops it.
        if (sec <= 0)
        {
            startime = false;
        }
        else
        {
            startime = true;
        }
    }

    /// <summary>
    /// Taps are tested against the on-screen rectangles of the popup's textures. The update button
    /// opens the store page. The close button slides the popup below the screen in 0.5 seconds and
    /// loads Menu one second later, after the tween ends.
    /// </summary>
    void forerrorpop(Vector2 poss)
    {
        if ((updateBtn.GetComponent<GUITexture>()).GetScreenRect().Contains(poss))
        {
            Application.OpenURL("market://details?id=com.timuzsolutions.stuntman3d");
        }
        if ((CloseBtn.GetComponent<GUITexture>()).GetScreenRect().Contains(poss))
        {
            Premenu.runWithOutStop = true;
            iTween.MoveTo(UpdatePopup.gameObject, iTween.Hash("y", -0.45, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
            iTween.MoveTo(updateBtn.gameObject, iTween.Hash("y", -0.48, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
            iTween.MoveTo(CloseBtn.gameObject, iTween.Hash("y", -0.65, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
            Invoke("gomenuf", 1f);
        }
    }
    void gomenuf()
    {
        Application.LoadLevel("Menu");
    }
    /// <summary>
    /// A blocking request. It returns at most the first 80 characters of a body with status 200 to
    /// 298, and an empty string for other status codes or if getting or reading the response
    /// throws.
    /// </summary>
    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        //We are limiting the array to 80 so we don't have
                        //to parse the entire html document feel free to 
                        //adjust (probably stay under 300)
                        char[] cs = new char[80];
                        reader.Read(cs, 0, cs.Length);
                        foreach (char ch in cs)
                        {
                            html += ch;
                        }
                    }
                }
            }
        }
        catch
        {
            return string.Empty;
        }
        return html;
    }
    string countPlayedURL = "http://levels.example/levels/totalplayed.php?levelname=";
    /// <summary>
    /// A name containing ".xml" is cut at its first '.', so "lvl.xml" sends "lvl"; the result of
    /// the request is only logged.
    /// </summary>
    IEnumerator hitCountPlay(string lvl)
    {
        if (lvl.Contains(".xml"))
        {
            lvl = lvl.Split('.')[0];
        }
        WWW www = new WWW(countPlayedURL + lvl);
        Debug.Log("play count incrementor"+ lvl);
        yield return www;
        if (www.error == null)
        {
            print("added play count +++");
        }

    }

    public static void shareMyLevelCode(string levelcodee)
    {
        Dictionary<string, object> publish = new Dictionary<string, object>
        {
            {
                "link",
                "http://games.example/apps/moregames/share.php?game_id=com.timuzsolutions.stuntman3d"
            },
            { "name", "My Level code: " + levelcodee },
            { "picture","http://games.example/apps/moregames/images/2697stuntman3d.jpg"},
            { "caption","Stunt Man 3D -New Bike Racing Game" },
            { "description", "Can you Play my created level in stuntman 3D -New Bike Racing Game" },
        };
    }
    string versioncheckurl = "http://levels.example/levels/currentversion.php";
    string mycurrentVerion = "21";
    /// <summary>
    /// Any difference from the built-in version, higher or lower, slides the update popup on screen
    /// and sets Premenu.runWithOutStop false; the close button in forerrorpop sets it back. A
    /// failed download shows nothing.
    /// </summary>
    IEnumerator getCurrentVerion()
    {
        WWW www = new WWW(versioncheckurl);
        Debug.Log("sam getting versionr");
        yield return www;
        if (www.error == null)
        {

            if (int.Parse(mycurrentVerion) != int.Parse(www.text))
            {
                //Show forupdate Popup.
                print("sam got current version=" + www.text + "!==?? myveriosn=" + mycurrentVerion);
                Premenu.runWithOutStop = false;
                iTween.MoveTo(UpdatePopup.gameObject, iTween.Hash("y", (0.62), "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
                iTween.MoveTo(updateBtn.gameObject, iTween.Hash("y", (0.66), "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
                iTween.MoveTo(CloseBtn.gameObject, iTween.Hash("y", (0.8), "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
            }

        }
    }
}
