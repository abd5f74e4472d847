using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The move/rotate handles' state: the placed objects and the one in hand.
/// </summary>
public static class RTController
{
	public static List<GameObject> InventortList = new List<GameObject>();
	public static GameObject selectedObject;
	public static GameObject highLightedObject;
	public static GameObject objHolded;
}
