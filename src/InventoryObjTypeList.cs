/*
 * Fills and places the pop-up list of sub-types that appears under an inventory tile. Start clones
 * the template tile, and AssignTextures, started by InventoryObjectBase.OpenSubTypes after a
 * delay, puts the sprites of the chosen group on the items. HideInventorySubList moves the panel
 * away, and the themes and testing events call it too.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class InventoryObjTypeList : MonoBehaviour 
{
	[System.Serializable]
	public class INVObjTypes
	{
		public Sprite[] ObjImages;
	}

	public Image gob;//clone of this gob
	public GameObject ListObject;
	public static bool isOpen;
	public List<Image> items;

	/// <summary>
	/// Indexed by the tile id from InventoryObjectBase; each entry needs at least total sprites.
	/// </summary>
	public INVObjTypes[] ObjImagesArr;

	private int slideValue=130;
	private string[] objectNames = new string[]{"BoxBiglThin","BoxSmallThin","Curve90","One4CircleSmall","One4Circle","Ramp","InsideCurve","SmallCone","HalfCircle","BoxAngle","BoxSmallThick","BoxBiglThick","HalfRamp","BigCone","CurveConeSmall","CurveConeLong","CircleRotater","circle","Booster","bomb"};
	public static InventoryObjTypeList mee=null;
	/// <summary>
	/// Items shown per group; Start clones total - 1 tiles, so items must already hold the template
	/// to reach this count.
	/// </summary>
	private int total=2;

	void Start () 
	{
		mee=this;
		for(int i=0;i<total-1;i++)
		{
			Image tile= Instantiate(gob)as Image;
			tile.transform.parent = gob.transform.parent;
			tile.name=gob.name+i;		
			tile.transform.localScale=Vector3.one;
			items.Add(tile);
		}

		ThemesList.isThemesOpenEvent+=HideInventorySubList;
		MainView.IsTestingModeEvent+=TestingOpened;
		MainView.IsEditorModeEvent+=EditorOpened;
	}
	void OnDisable()
	{
		ThemesList.isThemesOpenEvent-=HideInventorySubList;
		MainView.IsTestingModeEvent-=TestingOpened;
		MainView.IsEditorModeEvent-=EditorOpened;
	}



	public IEnumerator AssignTextures(int _index,float delay=0.2f)
	{
		yield return new WaitForSeconds(delay);
		Debug.Log("assignTextures to sub types of objects");
		// Only the sprite depends on _index; names and objSubIndex always come from the first
		// total entries of objectNames, whatever the group.
		for(int i=0;i<total;i++)
		{	
			items[i].overrideSprite=ObjImagesArr[_index].ObjImages[i];

			items[i].GetComponent<InventoryObject>().objectName=objectNames[i];
			items[i].GetComponent<InventoryObject>().objSubIndex=i;
		}
		
	}

	public void HideInventorySubList()
	{
		iTween.Stop(ListObject);
		// Moves the panel up by half the screen width with no check on isOpen, so each call shifts
		// it further; stopping the tween first keeps a running slide from pulling it back.
		ListObject.transform.position=ListObject.transform.position+(Vector3.up*(Screen.width*0.5f));
		isOpen=false;
	}

	void TestingOpened()
	{
		HideInventorySubList();
	}
	void EditorOpened()
	{
	}
}
