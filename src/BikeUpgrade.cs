using UnityEngine;

/// <summary>
/// On the bike's parent: where the race starts and ends (set by LevelsManager) and whether the
/// game is paused (the bike takes no input then).
/// </summary>
public class BikeUpgrade : MonoBehaviour
{
	public static BikeUpgrade Instance;
	public static bool IsGamePaused = false;
	public Vector3 StartPosition, FinalPosition;
	public float distance;

	void Awake()
	{
		Instance = this;
		IsGamePaused = false;
		StartPosition = transform.position;
	}
}
