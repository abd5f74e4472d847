using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

// The multiplayer parts of the scenes: the room client and sign-in holder (kept through the run),
// the menu's multiplayer pages and, in the play scene, the opponent's bikes and the result page.
public static class MultiplayerObjects
{
	public static void AddToSplash()
	{
		DemoGUI demo = Make("DemoGUI").AddComponent<DemoGUI>();
		demo.Profiles = new Sprite[30];
		for (int i = 0; i < 30; i++)
			demo.Profiles[i] = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), Vector2.zero);
		Make("AdsManager").AddComponent<AdsManager>();
	}

	// The menu builder made the two pages and the multiplayer button (on the world selection page).
	public static void AddToMenu(AllMenuController_BikeMaster menu)
	{
		SelectMultiPlayerWorld page = menu.multiplayerWorldSelectRef;
		ConnectingPlayers connecting = menu.connectingPlayersRef;
		page.selectWorldRef = menu.selectWorldRef;
		page.storePageRef = menu.storepageScriptRef;
		page.connectingPlayersRef = connecting;
		menu.multiplayerButton.onClick.AddListener(page.Open);
		for (int w = 3; w <= 5; w++)
		{
			int world = w;
			Btn("AiWorld" + w, page.transform, () => page.PlayWithAi(world));
			Btn("OnlineWorld" + w, page.transform, () => page.PlayOnline(world));
		}
		Btn("MultiplayerBackButton", page.transform, page.OpenWoldSelection);
		Txt("ConnectingText", connecting.transform).text = "Waiting for an opponent...";
		Btn("ConnectingCancelButton", connecting.transform, connecting.Close);
	}

	// LevelCheck shows the AI's bike or the online opponent's; the result page and its store.
	public static void AddToGame(GameController gc)
	{
		Vector3 start = GameObject.Find("BikeBody").transform.position;
		LevelCheck check = Make("LevelCheck").AddComponent<LevelCheck>();
		check.Ai_obj = Opponent("AiOpponent", start);
		check.Non_ai_obj = Opponent("OnlineOpponent", start);

		MultiPlayerFinish page = Make("MultiPlayerFinish", gc.transform, false).AddComponent<MultiPlayerFinish>();
		Transform t = page.transform;
		GameObject playerFrame = Make("PlayerFrame", t), opponentFrame = Make("OpponentFrame", t);
		page.Player = Make("PlayerPicture", playerFrame.transform).AddComponent<Image>();
		page.Opponent = Make("OpponentPicture", opponentFrame.transform).AddComponent<Image>();
		page.YourName = Txt("PlayerName", playerFrame.transform);
		page.YourName.text = "You";
		page.OpponentName = Txt("OpponentName", opponentFrame.transform);
		page.OpponentName.text = "Opponent";
		page.PlayerText = Txt("PlayerResult", playerFrame.transform);
		page.OpponentText = Txt("OpponentResult", opponentFrame.transform);
		page.CoinsText = Txt("CoinsText", t);
		page.Prize = Make("Prize", t, false);
		Txt("PrizeText", page.Prize.transform);
		page.CoinRef = new GameObject[0];
		page.coinFin = page.CoinsText.transform;
		page.RematchButton = Btn("RematchButton", t, page.Rematch);
		page.objectsType1 = new[] { Make("MultiplayerResultTitle", t) };
		page.objectsType2 = new[] { playerFrame, opponentFrame };
		page.objectsType3 = new[] { page.RematchButton.gameObject, Btn("MultiplayerHomeButton", t, page.Home).gameObject,
			Btn("MultiplayerStoreButton", t, page.OpenStore).gameObject, Btn("MultiplayerShareButton", t, page.Shareit).gameObject };
		page.storePageRef = Make("Store", gc.transform, false).AddComponent<StorePage_BM>();
		Btn("StoreCloseButton", page.storePageRef.transform, page.storePageRef.Close);
		gc.multiPlayerFinishRef = page;
	}

	// An opponent's bike beside the player's: the body that the finish line sees, driven by DemoGUI.
	static GameObject Opponent(string name, Vector3 start)
	{
		GameObject holder = Make(name, null, false);
		GameObject body = Make("BikeCollisionBody", holder.transform);
		body.tag = "Opponent";
		body.transform.position = new Vector3(start.x, start.y, start.z + 1);
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<BoxCollider2D>().size = new Vector2(2.4f, 0.6f);
		return holder;
	}
}
