using UnityEngine;

/// <summary>
/// Holds the level prefabs and multiplayer packages that LevelsManager reads by index.
/// </summary>
public class Levls_obj : MonoBehaviour {
    // all availbale level environment reference
    public GameObject[] Levelsdata;
	public MultiPlayerPackage[] MultiPlayerWorldList;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
