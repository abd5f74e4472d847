using UnityEngine;

/// <summary>
/// The rider's body trigger: meeting the ground or an obstacle crashes the bike. Once the rider
/// has passed a finish line (Islevelcompleted in a level, EditorlevelComplete in the editor)
/// nothing crashes it.
/// </summary>
public class BodyTriggerCs : MonoBehaviour
{
	public static bool EditorlevelComplete = false;
	public static bool Islevelcompleted = false;

	void OnEnable()
	{
		EditorlevelComplete = false;
		Islevelcompleted = false;
	}

	void OnTriggerEnter2D(Collider2D colInfo)
	{
		LevelFinishTrigger finish = colInfo.GetComponent<LevelFinishTrigger>();
		if (finish)
		{
			if (finish.isEditor)
				EditorlevelComplete = true;
			else
				Islevelcompleted = true;
			return;
		}
		// Other triggers (checkpoints, bounce pads) and the bikes' own parts are passed through.
		if (colInfo.isTrigger || colInfo.name == "BikeCollisionBody" || colInfo.name == "FrontWheel" || colInfo.name == "BackWheel")
			return;
		if (!Islevelcompleted && !EditorlevelComplete && !Menu_BikeMaster.goingtoFail && RBike.obj)
		{
			Debug.Log("rider hit " + colInfo.name);
			RBike.obj.Exploid();
		}
	}
}
