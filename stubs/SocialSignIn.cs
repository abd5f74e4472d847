// Stands in for the sign-in and share service (Facebook): it signs nobody in, so there is no
// player name or picture; each invite and share it is asked for is recorded in Sent.
using System.Collections.Generic;
using UnityEngine;

public static class SocialSignIn
{
	public static string UserName;
	public static Texture2D UserPicture;
	public static readonly List<string> Sent = new List<string>();

	static SocialSignIn()
	{
		Host.Resetting += () => { Sent.Clear(); UserName = null; UserPicture = null; };
	}

	public static void Invite(string message)
	{
		Sent.Add("invite:" + message);
	}

	public static void Share(string message)
	{
		Sent.Add("share:" + message);
	}
}
