/*
 * Spawns placeable objects at the pointer when the player picks one from the inventory.
 * creatObject plays a sound and projects the mouse 28 units along the camera ray. It then advances
 * the tutorial helpers and, in tutorial mode, checks that the pick matches the expected step. Next
 * it instantiates each OBJECTS/ resource whose listed name contains the chosen name. Each spawn's
 * direct child Rigidbody2D bodies are made kinematic and recorded in the static rigidbodylist.
 * ApplyRtController names, places and tags each spawn, registers it with MainView and
 * RTController, moves the RTControllers object onto it, and makes it the selected, highlighted and
 * held object. Start must run first, because it clears the lists and finds the scene objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class Inventory : MonoBehaviour {
public Sprite[] ObjImages=new Sprite[30];

	int totalObjs;
	public static Vector2 point;
	Ray raay;
	GameObject scenario1;
	GameObject scenario2;


    public static bool IsTestingModeEnabled = false;

	Transform bikeBody;

    public static GameObject conformationPage;



	/// <summary>
	/// This static list is shared by all instances and cleared in Start. After a spawn,
	/// rigidbodylist_check refers to this same list object.
	/// </summary>
	public static List<GameObject> rigidbodylist=new List<GameObject> ();
	public List<GameObject> rigidbodylist_check = new List<GameObject> ();
	// Use this for initialization
	void Start () {

		Debug.Log ("in the inventory arj");
		MoveCamera.Gamestarted=true;
		rigidbodylist.Clear ();
		rigidbodylist_check.Clear ();

		conformationPage=GameObject.Find("conformationPage");
		scenario1 = GameObject.Find("scenario");
		scenario2 = GameObject.Find("scenario2");
		
	}
	
	public void creatObject(string name){

		GameObject.Find("Soundmanager").SendMessage("Checksound",4);
        raay = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Only x and y of this point are used; ApplyRtController forces z to 0.
        point = raay.origin+raay.direction*28f;
		print ("Obj to create :: " + name);
		if (Tutorialhelp.Obj && Tutorialhelp.HelpMode){
			Tutorialhelp.Helpcount++;
			Tutorialhelp.Obj.Nexthelp();
		}
		rtc = GameObject.Find ("RTControllers");

		// In tutorial mode a pick is accepted only at the matching step: step 0 needs
		// ObjecttoSelect[0], step 4 needs [1], and step 7 needs [2]. Steps 0 and 4 advance
		// HelpCount. Any other pick is renamed "wrongselection", which spawns something only if a
		// listed name contains that text.
		if (TutorialCheck.inTutorialMoode) {
						if (TutorialCheck.HelpCount == 0 && TutorialCheck.ObjecttoSelect [0] == name) {
								name = TutorialCheck.ObjecttoSelect [0];
								TutorialCheck.HelpCount++;
								TutorialCheck.mee.MainPopUp.texture = TutorialCheck.mee.allTextures [TutorialCheck.HelpCount];
								TutorialCheck.mee.helpArrow.GetComponent<GUITexture>().enabled=true;
		
								TutorialCheck.mee.helpArrow.gameObject.transform.position = new Vector3 (0.542f, 0.62f, 0);
								TutorialCheck.mee.helpArrow.GetComponent<GUITexture>().texture = TutorialCheck.mee.Arrowdirection [2];
								
								foreach (Transform trans in GameObject.Find("Playarecontrols").transform) {
										trans.GetComponent<GUITexture>().enabled=false;
								}
						}else if(TutorialCheck.HelpCount == 4 && TutorialCheck.ObjecttoSelect [1] == name){
								TutorialCheck.mee.helpArrow.enabled=true;

								TutorialCheck.mee.helpArrow.gameObject.transform.position = new Vector3 (0.87f, 0.3f, 0);
							name = TutorialCheck.ObjecttoSelect [1];
							// Moves the tutorial from its first plane to its second.
							TutorialCheck.mee.planess [0].SetActive(false);
							TutorialCheck.mee.planess [1].SetActive(true);
							TutorialCheck.HelpCount++;
							TutorialCheck.mee.MainPopUp.texture = TutorialCheck.mee.allTextures [TutorialCheck.HelpCount];

							foreach (Transform trans in GameObject.Find("Playarecontrols").transform) {
								trans.GetComponent<GUITexture>().enabled=false;
							}
						}else if(TutorialCheck.HelpCount == 7 && TutorialCheck.ObjecttoSelect [2] == name){

							TutorialCheck.mee.helpArrow.GetComponent<GUITexture>().texture = TutorialCheck.mee.Arrowdirection [1];
							
							TutorialCheck.mee.helpArrow.gameObject.transform.position = new Vector3 (0.6f, 0.5f, 0);	

							name = TutorialCheck.ObjecttoSelect [2];
							TutorialCheck.mee.planess [1].SetActive (false);
							TutorialCheck.mee.planess [2].SetActive (true);
							
							foreach (Transform trans in GameObject.Find("Playarecontrols").transform) {
								trans.GetComponent<GUITexture>().enabled=false;
							}
						}else{
							name = "wrongselection";
						}	
				} else {
			// Player controls are hidden while the new object is being placed, in tutorial mode or
			// not.
			foreach (Transform trans in GameObject.Find("Playarecontrols").transform) {
				trans.GetComponent<GUITexture>().enabled=false;
			}
		}

		// Matching uses Contains, so one pick can match several listed names, and each match
		// spawns its own object. The fields end up holding the last spawn.
		for(int i=0;i<InventoryList.objectNames.Length;i++){
			if(InventoryList.objectNames[i].Contains(name)){
				inv_Object= Instantiate(Resources.Load("OBJECTS/"+InventoryList.objectNames[i])) as GameObject;
				ApplyRtController(inv_Object, name);
				// Only direct children are checked for Rigidbody2D.
				for(int j=0;j<inv_Object.transform.childCount;j++)
				{
					if(inv_Object.transform.GetChild(j).GetComponent<Rigidbody2D>())
					{
						inv_Object.transform.GetChild(j).GetComponent<Rigidbody2D>().isKinematic=true;
					rigidbodylist.Add(inv_Object.transform.GetChild(j).gameObject);
					}
				}
				rigidbodylist_check=rigidbodylist;
			}
		
		}
		}
		/// <summary>
		/// These fields hold the latest spawn and the RTControllers object, which is looked up
		/// again on every pick.
		/// </summary>
		GameObject inv_Object,rtc;
		/// <summary>
		/// The inv_Object parameter hides the field of the same name. The spawn becomes the
		/// selected, highlighted and held object, replacing any earlier one.
		/// </summary>
		void ApplyRtController(GameObject inv_Object, string _name)
	{
			inv_Object.name = _name;
			inv_Object.transform.position = new Vector3 (point.x, point.y, 0);
			inv_Object.tag = "Inventory";
			MainView.allobjs.Add (inv_Object);
			rtc.transform.position = inv_Object.transform.position;
			RTController.InventortList.Add (inv_Object);
			GameObject obj=inv_Object;
			RTController.selectedObject = obj;
			RTController.highLightedObject = obj;
			RTController.objHolded = obj;
		}
}
