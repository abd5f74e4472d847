using UnityEngine;

/// <summary>
/// The level-tile carousel: Slider carries the tiles between maxLeft and 0; a tapped tile slides
/// to the centre, where it becomes the selected level.
/// </summary>
public class SliderControllerNew : MonoBehaviour
{
	public float maxLeft;
	public bool isReady;
	public GameObject Slider;

	void Update()
	{
		if (!isReady || !Input.GetMouseButtonDown(0))
		{
			return;
		}
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.transform.GetComponent<LevelSObject>())
		{
			LevelSObject tile = hit.transform.GetComponent<LevelSObject>();
			float x = Mathf.Clamp(Slider.transform.position.x + tile.objToCheck.position.x - tile.transform.position.x, maxLeft, 0);
			iTween.MoveTo(Slider, iTween.Hash("x", x, "time", 0.3f));
		}
	}

	/// <summary>
	/// The tiles go with the page; the next ones are laid out from the slider's start.
	/// </summary>
	void OnDisable()
	{
		isReady = false;
		Slider.transform.localPosition = Vector3.zero;
	}
}
