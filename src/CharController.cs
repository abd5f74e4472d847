using UnityEngine;

/// <summary>
/// The rider's pose on the bike: each call tilts the animated rider.
/// </summary>
public class CharController : MonoBehaviour
{
	public static CharController obj;
	public float leanAngle = 25f, rideAngle = 10f;

	void Awake()
	{
		obj = this;
	}

	public void LeanForward()
	{
		SetPose(-leanAngle);
	}

	public void LeanBackWard()
	{
		SetPose(leanAngle);
	}

	public void RidePose()
	{
		SetPose(-rideAngle);
	}

	public void LeanNormal()
	{
		SetPose(0);
	}

	void SetPose(float angle)
	{
		transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
	}
}
