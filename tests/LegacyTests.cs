/*
 * Tests drive the older Level1 scene, the splash and the help screen in simulated time. Level1
 * clears the static flags before loading, because they outlive scene loads and one test's finish,
 * crash or mute would otherwise leak into the next. Centre turns a GUITexture's screen rect into a
 * press point. The pause tests read Time.timeScale and AudioListener.volume as the pause state.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// The older GUITexture level scene ("Level1"), the splash and the scenery loops.
public class LegacyTests
{
	static void Level1(bool introSkipped)
	{
		Introcam.isskiped = introSkipped;
		Leveltarget.skipIt = Leveltarget.isreset = false;
		Finishblast.isfinished = Motorcycle_Controller.crash = MuteMusic.IsMute = false;
		gameConfigs.ismoreGamesShowing = false;
		Host.LoadScene("Level1");
		Host.Frame();
	}

	static Vector2 Centre(string name)
	{
		// Centre of the rect: x + width / 2 and y + height / 2.
		Rect r = Host.Find(name).GetComponent<GUITexture>().GetScreenRect();
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	[Fact]
	public void TimerCountsDownFromTheTargetTimeAndContinueResumes()
	{
		World.Fresh();
		Level1(true);
		Host.Run(75.4f);
		// The shown time sits in a non-public field, so it is read by reflection.
		string shown = (string)typeof(Leveltarget).GetField("text", BindingFlags.Instance | BindingFlags.NonPublic)
			.GetValue(Host.Find("Leveltarget").GetComponent<Leveltarget>());
		Assert.Equal("00:45", shown);

		// This press pauses; the 1.2 s run lets the deferred pause take effect, which needs more
		// than a second.
		Host.Press(new Vector2(1240, 675));
		Host.Run(1.2f);
		Assert.True(Leveltarget.ispaused);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
		Host.Press(Centre("Pausecontinue"));
		Assert.False(Leveltarget.ispaused);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);

		// A continue within the first second of the pause: the deferred pause does not come.
		Host.Press(new Vector2(1240, 675));
		// 0.8 s is under the one-second delay, so the continue comes before the pause applies.
		Host.Run(0.8f);
		Host.Press(Centre("Pausecontinue"));
		Host.Run(0.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void MutedMusicStaysOffAfterContinue()
	{
		World.Fresh();
		Level1(true);
		Host.Press(new Vector2(1240, 675));
		Host.Run(1.2f);
		// Muting while paused makes continue restore the time scale but leave the volume at 0.
		MuteMusic.IsMute = true;
		Host.Press(Centre("Pausecontinue"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void IntroWithoutLoopHandsOverAtItsLastWaypoint()
	{
		World.Fresh();
		Level1(false);
		// The intro hands over between 3.9 s and 4.1 s.
		Host.Run(3.9f);
		Assert.False(Introcam.nowstart);
		Host.Run(0.2f);
		Assert.True(Host.Find("Main Camera").GetComponent<Camera>().enabled);
		Assert.False(Host.Find("Cam2").GetComponent<Camera>().enabled);
		Assert.True(Introcam.nowstart);
	}

	[Fact]
	public void SkipHandsOverToTheMainCameraNextFrame()
	{
		World.Fresh();
		Level1(false);
		Host.Run(0.5f);
		Camera main = Host.Find("Main Camera").GetComponent<Camera>();
		Camera cam2 = Host.Find("Cam2").GetComponent<Camera>();
		Assert.False(main.enabled);
		Host.Press(new Vector2(100, 400));
		Host.Frame();
		Assert.True(cam2.enabled);

		// Skip leaves Cam2 on until the next frame, when the main camera takes over and becomes
		// Camera.main.
		Host.Press(Centre("Skip"));
		Assert.True(cam2.enabled);
		Host.Frame();
		Assert.True(main.enabled);
		Assert.False(cam2.enabled);
		Assert.True(Introcam.nowstart);
		Assert.Same(main, Camera.main);
	}

	[Fact]
	public void HelpShowsOnlyOnTheFirstStart()
	{
		World.Fresh();
		Host.LoadScene("Splash");
		Host.LoadScene("Game_Main");
		Host.Run(2f);
		Assert.True(Host.Find("Help").activeSelf);
		Assert.Equal(1f, Host.Find("ForwardHint").GetComponent<Renderer>().material.color.a);
		Assert.Equal(0f, Host.Find("LeftLeanHint").GetComponent<Renderer>().material.color.a);
		Assert.Equal("true", PlayerPrefs.GetString("helpshown"));

		// Clearing the static flag alone does not bring help back; with "helpshown" stored, the
		// next load hides it.
		Help.helpshown = false;
		Host.LoadScene("Game_Main");
		Host.Frame();
		Assert.False(Host.Find("Help").activeSelf);
	}

	[Fact]
	public void FailScreenIgnoresEarlyTapsThenHomeGoesToTheMenu()
	{
		World.Fresh();
		Host.LoadScene("Splash");
		Level1(true);
		GameController.totalFails = 3;
		Leveltarget.Levelfailobj.GetComponent<Levelfail>().enabled = true;
		// Taps in the first second are ignored; Home works only after LfAdDelayActive seconds, and
		// it then resets totalFails to 0.
		Host.Run(1f);
		Host.Tap(Host.Find("Home"));
		Host.Frame();
		Assert.Equal("Level1", Application.loadedLevelName);

		Host.Run(gameConfigs.LfAdDelayActive);
		Host.Tap(Host.Find("Home"));
		Host.Frame();
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("MENU_BIKEMASTER", LoadingPage.leveltoload);
		Assert.Equal(0, GameController.totalFails);
	}

	[Fact]
	public void SplashLoadsTheMenuAfterFourSeconds()
	{
		World.Fresh();
		Host.LoadScene("Splash");
		// The menu loads between 3.9 s and 4.1 s.
		Host.Run(3.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TrackPiecePastTheLeftLimitJumpsRight()
	{
		World.Fresh();
		Level1(true);
		Transform piece = Host.Find("Track1").transform, next = Host.Find("Track2").transform;
		// Moving the piece 0.5 past x -400 makes it jump to the right in one frame, while its
		// neighbour moves on by 0.5.
		piece.position = new Vector3(-400.5f, piece.position.y, piece.position.z);
		float x = next.position.x;
		Host.Frame();
		Assert.Equal(881.9983f, piece.position.x, 3);
		Assert.Equal(x - 0.5f, next.position.x, 3);
	}
}
