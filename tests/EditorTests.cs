/*
 * Tests drive the level editor and user levels through a simulated host, where Run advances game
 * time and Tap, Press and Hold act as touches. Open resets the world, stores the signed-in
 * player's id and display name, loads the splash for its persistent objects, then loads the named
 * scene. BuildAndRide builds on that: it opens the editor, picks the pipe, places it at the
 * origin, starts a test ride and holds the throttle. Each test then checks PlayerPrefs keys,
 * static editor state or the backend data read through Backend.
 */
using System.Globalization;
using System.Threading;
using System.Xml;
using PlayFab;
using UnityEngine;
using Xunit;

// The level editor and user levels: placing, test ride and local save, publishing, loading by code.
public class EditorTests
{
	/// <summary>
	/// Stored on the backend under its owner's id; its pipe at (12.5, -3) and skyno '2_5' let the
	/// load test check object positions and skybox number 2.
	/// </summary>
	const string AmyLevel = "<levels skyno='2_5' levelcode='amy123#1' levelname='Amy'><el name='Pipe1' xx='12.5' yy='-3' rotz='0' scalex='1' /></levels>";
	/// <summary>
	/// The exact XML expected from BuildAndRide: one pipe at the origin, the code from the player
	/// id and the name from lastusername.
	/// </summary>
	const string BobLevel = "<levels skyno='0_1' levelcode='bob123#2' levelname='Bob'><el name='Pipe1' xx='0' yy='0' rotz='0' scalex='1' /></levels>";

	// The splash (persistent LevelParser, configs, backend), then the scene, if one is named.
	static void Open(string scene)
	{
		World.Fresh();
		// These two keys are where the expected level code prefix and levelname come from.
		PlayerPrefs.SetString("playfabuserName", "bob123");
		PlayerPrefs.SetString("lastusername", "Bob");
		Host.InternetReachable = true;
		Menu.lvldistance = 1;
		World.Load("Splash");
		if (scene != null)
		{
			Host.LoadScene(scene);
			// Gives the scene 0.6 s to start before a test acts on it.
			Host.Run(0.6f);
		}
	}

	// Tile 6 of the bar is "Pipe1"; a sub-type tile selects it.
	static void ChoosePipe()
	{
		Host.Tap(Host.Find("InventoryTile5"));
		Host.Run(0.3f);
		Host.Tap(Host.Find("SubTypeTile"));
	}

	static void BuildAndRide()
	{
		Open("LevelEditor");
		ChoosePipe();
		// This screen point places the object at world (0, 0, 0), as the placement test asserts.
		Host.Press(new Vector2(640, 360));
		Host.Run(0.2f);
		Host.Tap(Host.Find("RideButton"));
		Host.Run(0.2f);
		Throttle();
	}

	// The throttle held where the player sees it: through the bike's controls camera.
	static void Throttle()
	{
		// Aiming through the controls camera makes the hold land on the on-screen button; 8 s of
		// throttle is what these tests expect to reach the finish.
		Host.Hold(RBike.obj.UICamera.WorldToScreenPoint(Host.Find("ForwardInput").transform.position), 8f);
	}

	static string Backend(string player, string key)
	{
		// The value is returned right after GetData, so it is only set if the callback runs before
		// GetData returns; otherwise this returns null.
		string value = null;
		PlayFabClient.GetData(player, key, v => value = v);
		return value;
	}

	[Fact]
	public void ClickBelowTheTopPlacesTheChosenObject()
	{
		Open("LevelEditor");
		ChoosePipe();
		// A press this high on the screen must place nothing; only the press at y 360 adds the
		// pipe.
		Host.Press(new Vector2(640, 600));
		Host.Run(0.2f);
		Assert.Empty(MainView.allobjs);

		Host.Press(new Vector2(640, 360));
		Host.Run(0.2f);
		GameObject pipe = Assert.Single(MainView.allobjs);
		Assert.Equal("Pipe1", pipe.name);
		Assert.Equal(Vector3.zero, pipe.transform.position);
		// A placed object carries the Inventory tag, and the selection is cleared, so a second
		// press would not place another.
		Assert.Equal("Inventory", pipe.tag);
		Assert.False(InventoryObject.objectSelected);
	}

	[Fact]
	public void TestRideToTheFinishSavesTheLevelLocally()
	{
		BuildAndRide();
		Assert.True(LevelEditorController.isLevelCompleted);
		// The local save uses three keys: createulevels lists the code, the code key holds the
		// XML, and code + "ispublished" is "false" until publishing.
		Assert.Equal("bob123#2", PlayerPrefs.GetString("createulevels"));
		Assert.Equal(BobLevel, PlayerPrefs.GetString("bob123#2"));
		Assert.Equal("false", PlayerPrefs.GetString("bob123#2ispublished"));
		Assert.True(prevCreated.lvledit);
		Assert.Equal("bob123#2", prevCreated.overwriteLevelName);
	}

	[Fact]
	public void CrashReturnsToEditingAndTheNextRideStillFinishes()
	{
		Open("LevelEditor");
		Host.Tap(Host.Find("RideButton"));
		Host.Run(0.2f);
		// With no objects placed, leaning left for 2.2 s crashes the bike; the crash must return
		// to editing without showing the fail screen.
		Host.Hold(Host.Find("LeftLean"), 2.2f);
		Host.Run(1f);
		Assert.False(MainView.nowinTestMode);
		Assert.True(RBike.obj == null);
		Assert.False(Host.Find("LevelFail").activeSelf);

		Host.Tap(Host.Find("RideButton"));
		Throttle();
		Assert.Equal("bob123#2", PlayerPrefs.GetString("createulevels"));
	}

	[Fact]
	public void ACreatedLevelOpensForEditingAndIsSavedOver()
	{
		// On a device whose decimal mark is ",", by a player whose name holds "'" and "<".
		CultureInfo culture = CultureInfo.CurrentCulture;
		// German culture writes decimals with a comma; the saved xx must still read "3.5".
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Open("MENU_BIKEMASTER");
			PlayerPrefs.SetString("lastusername", "Bob's <bike>");
			PlayerPrefs.SetString("createulevels", "bob123#2");
			PlayerPrefs.SetString("bob123#2", BobLevel.Replace("xx='0'", "xx='3.5'"));
			// Opening a saved level and saving over it must leave this count at 2, as asserted at
			// the end of the test.
			PlayerPrefManager.setIntVal(PlayerPrefManager.Levels_created, 2);
			Host.Find("CreatedLevels").GetComponent<CreatedLevels_BM>().Open();
			Host.Tap(Host.Find("Created0"));
			Host.Run(3f);
			Assert.Equal("LevelEditor", Application.loadedLevelName);
			GameObject pipe = Assert.Single(MainView.allobjs);
			Assert.Equal(new Vector3(3.5f, 0, 0), pipe.transform.position);
			// The loaded pipe must be registered in the editable list, or it could not be edited
			// or saved again.
			Assert.Contains(pipe, RTController.InventortList);

			Host.Tap(Host.Find("RideButton"));
			Throttle();
			Assert.Equal("bob123#2", PlayerPrefs.GetString("createulevels"));
			XmlDocument saved = new XmlDocument();
			// LoadXml throws if the apostrophe or "<" in the name were written unescaped, so a
			// successful parse checks the escaping.
			saved.LoadXml(PlayerPrefs.GetString("bob123#2"));
			Assert.Equal("Bob's <bike>", saved.DocumentElement.GetAttribute("levelname"));
			Assert.Equal("3.5", ((XmlElement)saved.DocumentElement.FirstChild).GetAttribute("xx"));
			Assert.Equal(2, PlayerPrefManager.getIntVal(PlayerPrefManager.Levels_created));
		}
		finally
		{
			// Restores the culture so later tests are not run under German number formatting.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void PublishingStoresTheLevelAndShowsItsCode()
	{
		BuildAndRide();
		Host.Run(2f);
		Host.Tap(Host.Find("PublishButton"));
		// Publishing writes the XML to the backend under the player id, keyed by the level code.
		Assert.Equal(BobLevel, Backend("bob123", "bob123#2"));
		Assert.True(Host.Find("PublishPopup").activeSelf);
		Assert.Equal("bob123#2", Host.Find("PublishedCode").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal("true", PlayerPrefs.GetString("bob123#2ispublished"));
		// lastlevel holds the code with a leading underscore, and createulevels still holds a
		// single entry, so publishing adds no duplicate.
		Assert.Equal("_bob123#2", PlayerPrefs.GetString("lastlevel"));
		Assert.Equal("bob123#2", PlayerPrefs.GetString("createulevels"));
	}

	[Fact]
	public void LoadingACodePlaysItWithItsObjects()
	{
		Open(null);
		PlayFabClient.SetData("amy123", new[] { "amy123#1" }, new[] { AmyLevel }, null);
		// The load is given only the code; the data sits under the owner id that begins that code.
		LevelParser.mee.getLevelDataAt("amy123#1", false);
		Host.Run(3f);
		Assert.Equal("LEVEL_USERS", Application.loadedLevelName);
		Assert.Equal(new Vector3(12.5f, -3, 0), Host.Find("Pipe1").transform.position);
		Assert.Equal(Host.Find("Endpoint5").transform.position, Host.Find("LevelComplete_End").transform.position);
		Assert.Equal("amy123#1", PlayerPrefs.GetString("ulevelss"));
		// skyno '2_5' becomes skyboxnumber 2; the name is stored under code + "uname".
		Assert.Equal(2, PlayerPrefs.GetInt("amy123#1skyboxnumber"));
		Assert.Equal("Amy", PlayerPrefs.GetString("amy123#1uname"));
		// The played list uses the entry "0_" + code, both locally and on the backend under the
		// loading player.
		Assert.Equal("0_amy123#1", PlayerPrefs.GetString("iplayedtheselevels"));
		Assert.Equal("0_amy123#1", Backend("bob123", "iplayedtheselevels"));

		// Ridden to the finish: the score shown is the score added to the stored total.
		PlayerPrefs.SetInt("totalScore_BM", 5000);
		Throttle();
		int score = int.Parse(Host.Find("ScoreText").GetComponent<UnityEngine.UI.Text>().text);
		Assert.InRange(score, 100, 499);
		Assert.Equal(5000 + score, PlayerPrefs.GetInt("totalScore_BM"));
		Assert.Equal((5000 + score).ToString(), Host.Find("TotalText").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void AnUnknownCodeShowsInvalidCode()
	{
		Open(null);
		// World.Log collects the log output written during the action, and the toast is checked in
		// it.
		string log = World.Log(() =>
		{
			LevelParser.mee.getLevelDataAt("nobody#9", false);
			Host.Run(3f);
		});
		Assert.Contains("Toast: Invalid Code", log);
		Assert.Equal("Splash", Application.loadedLevelName);
		// After a failed load the game stays on the splash with the loading screen hidden.
		Assert.False(LevelParser.mee.loadingscreen.activeSelf);
	}

	[Fact]
	public void DownloadedListBuildsOneIconPerCode()
	{
		Open("MENU_BIKEMASTER");
		// The list is split at "_", so two codes give Button0 and Button1 and no Button2.
		PlayerPrefs.SetString("ulevelss", "amy123#1_bob123#2");
		PlayerPrefs.SetInt("amy123#1skyboxnumber", 2);
		SliderControlHorizontal list = Host.Find("DownloadedLevelsList").GetComponent<SliderControlHorizontal>();
		Host.Find("DownloadLevels").GetComponent<DownloadLevels_BM>().Open();
		Host.Frame();
		Assert.Equal("amy123#1", Host.Find("Button0").GetComponent<prevDonloaded>().levelName);
		Assert.Equal("bob123#2", Host.Find("Button1").GetComponent<prevDonloaded>().downloadlvlcodetext.text);
		Assert.Null(Host.Find("Button2"));
		Assert.False(list.dummyobj.activeSelf);
	}

	[Fact]
	public void AnotherVersionShowsTheUpdatePopupAndHoldsTheSplash()
	{
		World.Fresh();
		WebServer.Version = "22";
		WebServer.Serve("levels.example");
		World.Load("Splash");
		// The version reply arrives in real time, not game time, so the test waits up to 15 s for
		// outstanding requests to reach zero.
		SpinWait.SpinUntil(() => Host.RequestsOut == 0, 15000); // the reply takes real time
		Host.Frame();
		Assert.False(Premenu.runWithOutStop);
		Host.Run(5f);
		Assert.Equal("Splash", Application.loadedLevelName);
		// Five seconds later the splash still holds, with the update popup moved into view.
		Assert.Equal(0.62f, Host.Find("UpdatePopup").transform.position.y, 3);

		// Setting this flag makes the countdown text read 23:59:59 on the next short run.
		LevelParser.dialychallenge = true;
		Host.Run(0.04f);
		Assert.Equal("23:59:59", Host.Find("CountDowntimer").GetComponent<GUIText>().text);
		Host.Tap(Host.Find("UpdateCloseButton"));
		Host.Run(1.5f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
