/*
 * Each test resets the engine with World.Fresh, goes from the splash to the menu's multiplayer
 * page, pays a world's fee and races, then checks coins, PlayerPrefs, statics and the result
 * page's texts. Online races need a second MultiplayerGame in this process: it joins the same
 * world's room, sends finish status, bike controls and rematch requests, and records the code of
 * each message it receives in a list. The tests call its Service before checking that list, and
 * call Host.Frame after each send before checking this client's side.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Races in worlds 3-5 against the AI or a second room client of this process: the result page,
// its prize and rematch, the opponent's bike, and LevelCheck's AI/online objects.
public class MultiplayerTests
{
	// From the splash to the menu's multiplayer page, with these coins and world fees 100, 1000, 5000.
	static void MultiplayerPage(int coins)
	{
		// Fresh runs first because it puts every static back at its first value, which would undo
		// the fees and savepoint set below.
		World.Fresh();
		GameController.savepoint = Vector3.one;
		// Index 0 is world 3: AiWorld3 takes 500 down to 400 and OnlineWorld4 takes 1000 down to
		// 0.
		SelectMultiPlayerWorld.PayToPlay = new[] { 100, 1000, 5000 };
		World.Load("Splash", "MENU_BIKEMASTER");
		// The balance is written after the menu loads and before a world is tapped, so the fee is
		// taken from this amount.
		PlayerPrefs.SetInt("totalCoins_BM", coins);
		Tap("MenuPlayButton");
		Tap("MultiplayerButton");
	}

	static void Race(string button = null)
	{
		// Online races pass no button, because their race is started by the second client's
		// JoinRace.
		if (button != null)
			Tap(button);
		Host.Run(3);
		Assert.Equal("Game_Main", Application.loadedLevelName);
	}

	// An online race in the world against a room client that the test drives; got collects its messages.
	static MultiplayerGame Online(int world, int coins, List<byte> got)
	{
		MultiplayerPage(coins);
		Tap("OnlineWorld" + world);
		// One second on, the page waits on ConnectingPlayers and stays in the menu until a second
		// client joins the same world.
		Host.Run(1);
		Assert.True(Shown("ConnectingPlayers"));
		Assert.Equal("MENU_BIKEMASTER", Application.loadedLevelName);
		MultiplayerGame other = new MultiplayerGame();
		other.EventReceived = (code, data) => got.Add(code);
		other.JoinRace(world);
		Race();
		return other;
	}

	static void Tap(string name) { Host.Tap(Host.Find(name)); }
	static bool Shown(string name) { return Host.Find(name).activeInHierarchy; }
	static string Text(string name) { return Host.Find(name).GetComponent<Text>().text; }

	[Fact]
	public void AiReachingTheFinishFirstShowsTheRaceAsLost()
	{
		MultiplayerPage(500);
		Race("AiWorld3");
		// 500 coins less the world 3 fee of 100.
		Assert.Equal(400, StoreManager.GetCoins());
		// No throttle is held, so over these 11 seconds only the AI reaches the finish.
		Host.Run(11);
		Assert.True(GameController.isLevelCompleted);
		Assert.True(Shown("MultiPlayerFinish"));
		Assert.Equal("Lost", Text("PlayerResult"));
		Assert.Equal("Winner", Text("OpponentResult"));
		Assert.False(Shown("Prize"));
		Assert.Equal(400, StoreManager.GetCoins());
	}

	[Fact]
	public void WinInWorldThreePaysTwiceTheFeeAndCountsTheWin()
	{
		MultiplayerPage(600);
		Race("AiWorld3");
		languageSetup.langObj.setLanguage("french");
		Host.Hold(Host.Find("ForwardInput"), 7);
		// 600 less the fee of 100 is 500, and the prize of 200, twice the fee, brings it to 700.
		Assert.Equal(700, StoreManager.GetCoins());
		Assert.Equal("200", Text("PrizeText"));
		Assert.Equal("700", Text("CoinsText"));
		Assert.Equal("Gagnant", Text("PlayerResult"));
		Assert.Equal("Perdu", Text("OpponentResult"));
		Assert.Equal(1, PlayerPrefs.GetInt("mul_wins"));
		// The AI arriving after the decided race changes nothing.
		Host.Run(6);
		Assert.Equal("Gagnant", Text("PlayerResult"));
		languageSetup.langObj.setLanguage("english");
	}

	[Fact]
	public void RematchWithTooFewCoinsOpensTheStore()
	{
		var got = new List<byte>();
		MultiplayerGame other = Online(4, 1000, got);
		// The world 4 fee of 1000 takes the whole balance of 1000.
		Assert.Equal(0, StoreManager.GetCoins());
		// The other client reports its finish first, so this client has lost.
		other.SendPlayerStatus(true);
		Host.Frame();
		other.SendRematchRequest();
		Host.Frame();
		other.Service();
		// With 0 coins against a fee of 1000, the rematch is declined and the store opens.
		Assert.Contains(MultiplayerGame.RematchDeclined, got);
		Assert.True(Shown("Store"));
		Tap("StoreCloseButton");
		// 800 is still under the fee of 1000, so the rematch button opens the store again and
		// stays disabled.
		PlayerPrefs.SetInt("totalCoins_BM", 800);
		Tap("RematchButton");
		Assert.True(Shown("Store"));
		Assert.False(Host.Find("RematchButton").GetComponent<Button>().interactable);
		other.Disconnect();
	}

	[Fact]
	public void RoomClientsShareControlsRespawnAndTheResult()
	{
		var got = new List<byte>();
		MultiplayerGame other = Online(3, 500, got);
		Assert.Equal(400, StoreManager.GetCoins());
		// The first child of OnlineOpponent is the bike moved by the other client's control
		// messages.
		Transform opponent = Host.Find("OnlineOpponent").transform.GetChild(0);
		other.SendBikeControl(0, 1);
		Host.Run(1);
		Assert.True(opponent.position.x > 5);
		Host.Hold(Host.Find("LeftLean"), 2.2f);
		// The lean crashes the bike, and in a race it is placed back at (0, 2.7, 0) rather than
		// failing the level.
		Host.Run(1f);
		Assert.Equal(new Vector3(0, 2.7f, 0), RBike.obj.transform.position);
		Assert.False(ExitPageImage.isLevelFailed);
		other.Service();
		Assert.Contains(MultiplayerGame.BikeControl, got);
		// This client sent its own controls and its respawn to the room.
		Assert.Contains(MultiplayerGame.RegeneratePosition, got);
		other.SendPlayerStatus(true);
		Host.Frame();
		Assert.True(GameController.isLevelCompleted);
		Assert.Equal("Lost", Text("PlayerResult"));
		// An accepted rematch starts the race again for both.
		other.SendRematchRequest();
		Host.Frame();
		other.Service();
		Assert.Contains(MultiplayerGame.RematchAccepted, got);
		Host.Run(3);
		Assert.False(GameController.isLevelCompleted);
		// The restart took the fee of 100 once more, from 400 to 300.
		Assert.Equal(300, StoreManager.GetCoins());
		// The second result page, then the opponent leaves: home is taken once.
		other.SendPlayerStatus(true);
		Host.Frame();
		Assert.Equal("Lost", Text("PlayerResult"));
		string log = World.Log(() => { other.Disconnect(); Host.Frame(); });
		// Only the console lines written while the opponent leaves are checked; one load of the
		// menu means the page went home once.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "loading MENU_BIKEMASTER"));
	}

	[Fact]
	public void TooFewCoinsToEnterOpensTheStoreAndStartsNoRace()
	{
		MultiplayerPage(99);
		Tap("AiWorld3");
		Host.Run(1);
		Assert.True(Shown("Store"));
		Assert.Equal("MENU_BIKEMASTER", Application.loadedLevelName);
		Assert.Equal(99, StoreManager.GetCoins());
		// No race mode was set, since the entry fee could not be paid.
		Assert.False(Menu_BikeMaster.IsMultiPlayer);
	}

	[Theory]
	[InlineData(true, true, false)]
	[InlineData(false, false, true)]
	public void LevelCheckShowsTheAiOrTheOnlineOpponent(bool ai, bool aiShown, bool onlineShown)
	{
		// The menu is skipped: the race statics are set directly and Game_Main is loaded for world
		// 3, level 0.
		World.Fresh();
		World.Load("Splash");
		Menu_BikeMaster.IsMultiPlayer = true;
		Menu_BikeMaster.Is_Ai = ai;
		SelectWorld_BM.selectedWorld = 3;
		LevelsManager.levelToLoad = 0;
		Host.LoadScene("Game_Main");
		Host.Run(0.1f);
		Assert.Equal(aiShown, Shown("AiOpponent"));
		Assert.Equal(onlineShown, Shown("OnlineOpponent"));
	}
}
