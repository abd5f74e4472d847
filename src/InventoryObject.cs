/*
 * Handles a tap on a sub-type tile: it raises the shared selection flag that InventoryList reads
 * on the next click, shows the hint, and moves the tutorial on a step when help mode is running.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryObject : MonoBehaviour 
{

	public Inventory inventoryRef;

	public InventoryList inventoryListRef;

	/// <summary>
	/// Static, so it holds for all tiles; cleared by InventoryList after an object is created or
	/// the bar is reopened.
	/// </summary>
	public static bool objectSelected=false;
	public string objectName;
	public int objSubIndex;

	public InventoryObjectBase inventoryObjBaseRef;

	public void selectObject()
	{
		objectSelected=true;
		Debug.Log(Tutorialhelp.Helpcount + " objectSelected  "+objectSelected);
		inventoryListRef.OnlyShowHintText();
		
		if(Tutorialhelp.Obj && Tutorialhelp.HelpMode )//tutorial
		{
			// The first tutorial step also closes the bottom bar so the work area is free for the
			// next click.
			if(Tutorialhelp.Helpcount == 0)
			{
				inventoryListRef.HideInventoryList2();
			}
			Tutorialhelp.Helpcount +=1;
			Tutorialhelp.Obj.Nexthelp();
		}
	}
	
	
			
}
