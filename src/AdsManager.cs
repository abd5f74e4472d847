using UnityEngine;

/// <summary>
/// The signed-in player's name and picture (none while nobody is signed in) and the invites and
/// shares sent through the sign-in service.
/// </summary>
public class AdsManager : MonoBehaviour
{
	public static AdsManager mee;
	public static Texture2D myPicture;
	public static string myName;

	void Awake()
	{
		mee = this;
		DontDestroyOnLoad(gameObject);
		myName = SocialSignIn.UserName;
		myPicture = SocialSignIn.UserPicture;
	}

	public void InviteForLevelEditor(int kind)
	{
		Debug.Log("invite " + kind);
		SocialSignIn.Invite("leveleditor " + kind);
	}

	/// <summary>
	/// kind says what is shared: 1 a finished level, 8 a multiplayer result.
	/// </summary>
	public void ShareFBMatch3(int kind, string text)
	{
		Debug.Log("share " + kind);
		SocialSignIn.Share(kind + " " + text);
	}
}
