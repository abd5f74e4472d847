using UnityEngine;

/// <summary>
/// The main camera follows the bike each LateUpdate; the long views pull it further back.
/// </summary>
public class SmoothFollowCs : MonoBehaviour
{
	public static SmoothFollowCs mee;
	public Transform player, playerhead;
	public bool Islongview, Islongview2, Islongview3;
	public float distance = 12f, height = 3f, damping = 5f;
	public float[] longviewDistances = { 16f, 20f, 24f };

	void Awake()
	{
		mee = this;
	}

	void LateUpdate()
	{
		if (!player)
			return;
		float dist = distance;
		if (Islongview)
			dist = longviewDistances[0];
		if (Islongview2)
			dist = longviewDistances[1];
		if (Islongview3)
			dist = longviewDistances[2];
		Vector3 target = new Vector3(player.position.x, player.position.y + height, -dist);
		transform.position = Vector3.Lerp(transform.position, target, damping * Time.deltaTime);
	}
}
