using UnityEngine;

/// <summary>
/// The checkpoint: when the bike passes it, its position becomes the save point that a failed run
/// continues from.
/// </summary>
public class triggercheck : MonoBehaviour
{
	public static Vector3 savepos;

	void OnTriggerEnter2D(Collider2D colInfo)
	{
		if (colInfo.name == "BikeCollisionBody" && colInfo.tag != "Opponent")
		{
			savepos = transform.position;
			GameController.savepoint = savepos;
			Debug.Log("save point " + savepos);
		}
	}
}
