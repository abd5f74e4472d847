using UnityEngine;

/// <summary>
/// On the play scene's camera: the race starts with the scene. Gamestarted lets the bike take
/// input (in the editor Inventory sets it).
/// </summary>
public class MoveCamera : MonoBehaviour
{
	public static bool Gamestarted = false;

	void Start()
	{
		Gamestarted = true;
	}
}
