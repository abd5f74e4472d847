/*
 * Makes a UI graphic ignore raycasts by rejecting every screen point.
 */
using UnityEngine;

public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
    #region ICanvasRaycastFilter implementation

    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera){
		return false;
	}

    #endregion
}
