/*
 * Builds horizontal level buttons from the underscore-separated PlayerPrefs string ulevelss. For
 * each stored name, it clones refObj under sliderpage and fills the clone's prevDonloaded
 * component with the name, the stored uname, a sprite chosen by skyboxnumber, and a colour. Awake
 * publishes the instance through mee, clears levelsDownloaded, and zeroes the scrollbar half a
 * second later. setDownloadedItems does the building, and once levelsDownloaded is set, later
 * calls skip it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderControlHorizontal : MonoBehaviour {
	
	
	public GameObject sliderpage;
	bool mousedown;
	float inix,finx,diff;
	string clickedon=string.Empty;
	Vector3 sliderpos;
	
	float outspeed;
	 int totalButtons = 10;
	bool directclick;
	public Sprite[]  aa;
	public static SliderControlHorizontal mee;
	public static bool[] locks=new bool[]{false,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	public Color[] myColor;
	void Awake ()
	{
	mee=this;
	levelsDownloaded=false;
	Invoke("SetScrolValToZero",0.5f);
	}
	
	GameObject[] iconArray;
	public GameObject refObj,dummyobj;
	public Scrollbar _scroller;
	float maxXLimit;
	float minXLimit=-1.2f;
	string[] allDownloadedItes;
	public static bool levelsDownloaded;
	
	void SetScrolValToZero(){
	_scroller.value=0;
	}
	
	
	public void setDownloadedItems()
	{
		print("setDownloadedItem="+PlayerPrefs.GetString("ulevelss"));
		// A stored string of two characters or fewer counts as empty and gives zero buttons.
		if(PlayerPrefs.GetString("ulevelss").Length>2)
		{
			allDownloadedItes=PlayerPrefs.GetString("ulevelss").Split('_');
		}
		else
		{
			allDownloadedItes=new string[0];
		}
		
			print(totalButtons+"fff");
		totalButtons=allDownloadedItes.Length;
		if(totalButtons>=1)
		{
			dummyobj.SetActive (false);	
		}
	
	iconArray=new GameObject[totalButtons];
		if(levelsDownloaded)
		{
			Debug.Log("levelsDownloaded"+levelsDownloaded);
		}
		else
		{
			Debug.Log("levelsDownloaded");
			levelsDownloaded=true;
			
		for(int g=0;g<totalButtons;g++)
		{
			
			iconArray[g]=(GameObject)Instantiate(refObj);
			iconArray[g].SetActive (true);
			iconArray[g].transform.parent=sliderpage.transform;
			iconArray[g].transform.localScale =Vector3.one;
			iconArray[g].transform.localRotation =Quaternion.identity; 	
			iconArray[g].name="Button"+g;		
			
			print("skybox a =="+PlayerPrefs.GetString(allDownloadedItes[g]+"uname"));
			iconArray[g].GetComponent<prevDonloaded>().levelName=allDownloadedItes[g];
			iconArray[g].GetComponent<prevDonloaded>().username=PlayerPrefs.GetString(allDownloadedItes[g]+"uname");
			
			print("skybox=="+PlayerPrefs.GetInt(allDownloadedItes[g]+"skyboxnumber"));
			iconArray[g].GetComponent<prevDonloaded>().myLvlGui.overrideSprite=aa[PlayerPrefs.GetInt(allDownloadedItes[g]+"skyboxnumber")];
			
			// myColor and aa are indexed directly, so myColor needs at least one entry per
			// downloaded level, and aa has to cover every stored skyboxnumber.
			iconArray[g].GetComponent<prevDonloaded>().downloadlvlcodetext.color=myColor[g];
		}
		}
	}
	
}
