/*
 * Runs the slide-up inventory bar of object tiles for the level editor. Start clones the template
 * tile, later gives each tile its sprite, name and id, and opens the bar. ShowInventoryList
 * toggles the bar by tweening it 180 local units, while the themes and testing events only close
 * it. Each left click starts a short coroutine that, for clicks in the lower 70% of the screen,
 * asks inventoryScript to create whatever object was last picked. The static isOpen,
 * objectNameToCreate and InventoryObject.objectSelected carry that state between the tile scripts
 * and this one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class InventoryList : MonoBehaviour
{

	/// <summary>
	/// Set in Start, so other scripts can reach this list only after Start has run.
	/// </summary>
	public static InventoryList mee;
	public Image gob;//clone of this gob
	public List<Image> items;
	public Inventory inventoryScript;

	 
	public Scrollbar _scrollBar;
    public GameObject ListObject; 
    public GameObject ListButton;
	public GameObject ListButton2;

    public GameObject ObjectHintText;



	/// <summary>
	/// The position of each name is its tile index, its sprite index in inventoryScript.ObjImages
	/// and its InventoryObjectBase.id.
	/// </summary>
	public static string[] objectNames = new string[]{"Long1","Long2","Long3","Up1","Up2","Up4","Pipe1","Pipe2","SavePoint","Bomb1","Chain1","train bogi","Ramp10","Ramp2","Container1","AnimType2","AnimType1","AnimType5","AnimType4","AnimType6","BalancingTrack","FallingTrack"};
	public static bool isOpen=false;
	/// <summary>
	/// Written by InventoryObjectBase when a tile is picked, and passed to
	/// inventoryScript.creatObject on the next click in the work area.
	/// </summary>
	public static string objectNameToCreate=string.Empty;

	public delegate void isInventoryOpen();
	public static event isInventoryOpen isInventoryOpenEvent;
	public delegate void isInventoryClose();
	public static event isInventoryClose isInventoryCloseEvent;



	void Start ()
	{
		mee=this;

		isOpen=false;
		objectNameToCreate=string.Empty;
		// Only Length - 1 clones are made (21 for the 22 names), yet AssignTextures reads items up
		// to index 21, so items must already hold one entry before this loop runs.
		int total=objectNames.Length-1;
		for(int i=0;i<total;i++)
		{
			Image tile= Instantiate(gob)as Image;
			tile.transform.SetParent(gob.transform.parent);
			tile.name=gob.name+i;		
			tile.transform.localScale=Vector3.one;
			items.Add(tile);
		}
		// The sprites are set half a second later, not here, so items and
		// inventoryScript.ObjImages must both be filled by then.
		Invoke("AssignTextures",0.5f);
		ThemesList.isThemesOpenEvent+=HideInventoryList;
		MainView.IsTestingModeEvent+=TestingOpened;
		MainView.IsEditorModeEvent+=EditorOpened;
		// isOpen was just set to false, so this call takes the opening branch and the bar starts
		// out open.
		ShowInventoryList();
	}
	void OnDisable()
	{
		ThemesList.isThemesOpenEvent-=HideInventoryList;
		MainView.IsTestingModeEvent-=TestingOpened;
		MainView.IsEditorModeEvent-=EditorOpened;
	}

 	void AssignTextures()
	{
		for(int i=0;i<objectNames.Length;i++)
		{
			items[i].overrideSprite=inventoryScript.ObjImages[i];
			items[i].GetComponent<InventoryObjectBase>().objectName=objectNames[i];
			items[i].GetComponent<InventoryObjectBase>().id=i;
		}
		_scrollBar.value=0;
	}





	/*********************************************Inventory Bottom List*********************************/

	private int _clicks=0;
	//slide inventory list up and down

	public GameObject arrowBtn;
    public GameObject Bg2;

	int slideValue=180;
	/// <summary>
	/// Toggles the bar: when closed it slides down 180 units and clears the hint and the selection,
	/// and when open it slides back up and closes the sub list; isOpen flips only after the chosen
	/// branch has run.
	/// </summary>
	public void ShowInventoryList()
	{
		if(!isOpen)
		{
			iTween.MoveTo(ListObject,iTween.Hash("position",ListObject.transform.localPosition-(Vector3.up *slideValue),"time",0.5f,"isLocal",true));
			iTween.MoveTo(ListButton2,iTween.Hash("position",ListButton2.transform.localPosition-(Vector3.up*slideValue),"time",0.5f,"isLocal",true));
			
			if(isInventoryOpenEvent!=null)
			{
				isInventoryOpenEvent();
			}
			_clicks=0;
			HideObjectHintText();
			InventoryObject.objectSelected=false;
			iTween.RotateTo(arrowBtn,iTween.Hash("z",0,"time",0.5f));
		}
		else
		{
			iTween.MoveTo(ListObject,iTween.Hash("position",ListObject.transform.localPosition+(Vector3.up *slideValue),"time",0.5f,"isLocal",true));
			iTween.MoveTo(ListButton2,iTween.Hash("position",ListButton2.transform.localPosition+(Vector3.up*slideValue),"time",0.5f,"isLocal",true));

			InventoryObjTypeList.mee.HideInventorySubList();

			if(isInventoryCloseEvent!=null)
			{
				isInventoryCloseEvent();
			}
			iTween.RotateTo(arrowBtn,iTween.Hash("z",180,"time",0.5f));

		}
		isOpen=!isOpen;
	}
	/// <summary>
	/// Runs on the themes and testing events and acts only while the bar is open, so repeated calls
	/// can't push it up past its closed position.
	/// </summary>
	void HideInventoryList()
	{
		Debug.Log("hide Inventory "+isOpen);
		if(isOpen==true)
		{
			iTween.MoveTo(ListObject,iTween.Hash("position",ListObject.transform.localPosition+(Vector3.up *slideValue),"time",0.5f,"isLocal",true));
			iTween.MoveTo(ListButton2,iTween.Hash("position",ListButton2.transform.localPosition+(Vector3.up*slideValue),"time",0.5f,"isLocal",true));
			isOpen=false;
			HideObjectHintText();

			if(isInventoryCloseEvent!=null)
			{
				isInventoryCloseEvent();
			}
		}
	}

	/// <summary>
	/// Skips the isOpen check, so the caller must know the bar is open; calling it while closed
	/// moves the bar a further 180 units up.
	/// </summary>
	public void HideInventoryList2()
	{
		
		Debug.Log("hide Inventory "+isOpen);
			iTween.MoveTo(ListObject,iTween.Hash("position",ListObject.transform.localPosition+(Vector3.up *slideValue),"time",0.5f,"isLocal",true));
			iTween.MoveTo(ListButton2,iTween.Hash("position",ListButton2.transform.localPosition+(Vector3.up*slideValue),"time",0.5f,"isLocal",true));
			isOpen=false;
			
			if(isInventoryCloseEvent!=null)
			{
				isInventoryCloseEvent();
			}
		
	}
	
	public void OnlyShowHintText()
	{
        Debug.Log("show");
        ObjectHintText.SetActive(true);
	}
	void HideObjectHintText()
	{
        Debug.Log("hide");
        ObjectHintText.SetActive(false);
	}

	void HideListButton()
	{
		ListButton.SetActive(false);
		ListButton2.SetActive(false);
	}
	void TestingOpened()
	{
		HideInventoryList();
		// The half-second wait matches the 0.5 s close tween, so the buttons vanish once the bar
		// has slid away.
		Invoke("HideListButton",0.5f);
	}
	void EditorOpened()
	{
		ListButton.SetActive(true);
		ListButton2.SetActive(true);
	}
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			StartCoroutine(createSelectedObject());
		}
	}
	IEnumerator createSelectedObject()
	{
		// The 0.1 s wait lets handlers that run on the same click, such as
		// InventoryObject.selectObject setting objectSelected, finish before the checks below read
		// that state.
		yield return new WaitForSeconds(0.1f);

		//close Inventory sub list in menu if click outside
		if(Input.mousePosition.y<Screen.height*0.7f)
		{
			_clicks++;
			if(InventoryObject.objectSelected && objectNameToCreate!=string.Empty)
			{
				
                InventoryObjTypeList.mee.HideInventorySubList();

				inventoryScript.creatObject(objectNameToCreate);

                ShowObjectHintText();
				InventoryObject.objectSelected=false;
                _clicks =0;
			}
			else
			{
				if(Input.mousePosition.y<Screen.height/2f)
				{
					
				}
			}
		}
		else
		{
            InventoryObjTypeList.mee.HideInventorySubList();
			_clicks=0;
		}
	}
    public void ShowObjectHintText()
    {
        // Toggles the hint instead of showing it, so each object created flips it between shown
        // and hidden.
        bool m1=ObjectHintText.activeSelf;
        m1=!m1;
        Debug.Log("hide a "+ m1);
        ObjectHintText.SetActive(m1);
    }


}
