using UnityEngine;

public class Moregamesbtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Public so a UI button event can call it.
	/// </summary>
	public void MoreGames()
	{
		print("mg");	
		gameConfigs.moreGames();
	}
}
