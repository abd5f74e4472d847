/*
 * Drives one main inventory tile: picking it records its object name for InventoryList and drops
 * the sub-type panel into place under the tile, filled with the sprites for this tile's id.
 */
using UnityEngine;

public class InventoryObjectBase : MonoBehaviour 
{
	
	public string objectName;
	public GameObject InvSubObjList;
	public InventoryObjTypeList InvObjTypeListRef;
	/// <summary>
	/// Set by InventoryList.AssignTextures to the tile's index; used to choose the sprite group in
	/// InventoryObjTypeList.
	/// </summary>
	public int id;

	void Start ()
	{
	
    }

    
    
	public void OpenSubTypes()
	{
		InventoryList.objectNameToCreate=objectName;
		iTween.Stop(InvSubObjList);
		// Minus Vector3.down is up, so the panel starts half a screen width above the tile; with a
		// width of 1000 it starts 500 units above and slides to 180 below.
		InvSubObjList.transform.position=transform.position-(Vector3.down*Screen.width*0.5f);
		iTween.MoveTo(InvSubObjList,iTween.Hash("position",transform.position+(Vector3.down*(Screen.width*0.18f)),"time",0.5f));
		StartCoroutine(InvObjTypeListRef.AssignTextures(id,0.2f));	
	}

	public void selectObjectName()
	{
		InventoryList.objectNameToCreate=objectName;
	}
	public void CloseSubTypes()
	{
		InvSubObjList.transform.position=transform.position+(Vector3.up*(Screen.width*0.5f));
	}

}
