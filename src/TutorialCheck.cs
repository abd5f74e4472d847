using UnityEngine;

/// <summary>
/// The tutorial editor's steps: which object each pick step expects, with its pop-up and arrow.
/// </summary>
public class TutorialCheck : MonoBehaviour
{
	public static bool inTutorialMoode;
	public static int HelpCount;
	public static string[] ObjecttoSelect = new string[3];
	public static TutorialCheck mee;
	public GUITexture MainPopUp;
	public Texture[] allTextures;
	public GUITexture helpArrow;
	public Texture[] Arrowdirection;
	public GameObject[] planess;

	void Awake()
	{
		mee = this;
		inTutorialMoode = true;
		HelpCount = 0;
	}
	void OnDisable()
	{
		inTutorialMoode = false;
	}
}
