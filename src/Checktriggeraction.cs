using UnityEngine;

/// <summary>
/// The trigger beside a bounce pad: the bike entering it starts the pad (Bounceobj.Startnow) once;
/// the pad's Reset re-arms it.
/// </summary>
public class Checktriggeraction : MonoBehaviour
{
	bool armed = true;

	void OnTriggerEnter2D(Collider2D colInfo)
	{
		if (armed && colInfo.name == "BikeCollisionBody")
		{
			armed = false;
			transform.parent.GetComponentInChildren<Bounceobj>().SendMessage("Startnow");
		}
	}

	void Reset()
	{
		armed = true;
	}
}
