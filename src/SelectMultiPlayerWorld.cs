using UnityEngine;

/// <summary>
/// Multiplayer page: a race in world 3, 4 or 5 against the AI or an online player. World w costs
/// PayToPlay[w - 3] coins to enter; the winner gets twice that.
/// </summary>
public class SelectMultiPlayerWorld : MonoBehaviour
{
	public static int[] PayToPlay = {100, 1000, 5000};
	public SelectWorld_BM selectWorldRef;
	public StorePage_BM storePageRef;
	public ConnectingPlayers connectingPlayersRef;

	public void Open()
	{
		selectWorldRef.gameObject.SetActive(false);
		gameObject.SetActive(true);
	}

	public void OpenWoldSelection()
	{
		if (connectingPlayersRef.gameObject.activeSelf)
			connectingPlayersRef.Close();
		Menu_BikeMaster.IsMultiPlayer = false;
		gameObject.SetActive(false);
		selectWorldRef.Open();
	}

	public void PlayWithAi(int world)
	{
		Play(world, true);
	}

	public void PlayOnline(int world)
	{
		Play(world, false);
	}

	/// <summary>
	/// Opens the store when the coins do not cover the fee. An online race starts once an opponent
	/// has joined (ConnectingPlayers); the fee is taken when the race starts.
	/// </summary>
	void Play(int world, bool ai)
	{
		if (StoreManager.GetCoins() < PayToPlay[world - 3])
		{
			storePageRef.Open();
			return;
		}
		SelectWorld_BM.selectedWorld = world;
		Menu_BikeMaster.Is_Ai = ai;
		if (ai)
		{
			LevelsManager.levelToLoad = RandomLevel(world);
			PlayerPrefs.SetInt("OpponentIndex", Random.Range(0, 30));
			StartRace();
		}
		else
		{
			connectingPlayersRef.Open();
		}
	}

	public static int RandomLevel(int world)
	{
		return Random.Range(0, gameConfigs.mee.level_container.GetComponent<Levls_obj>().MultiPlayerWorldList[world - 3].Levels.Length);
	}

	/// <summary>
	/// Takes the fee of the selected world and loads the race; a rematch starts here too.
	/// </summary>
	public static void StartRace()
	{
		StoreManager.AddCoins(-PayToPlay[SelectWorld_BM.selectedWorld - 3], false);
		Menu_BikeMaster.IsMultiPlayer = true;
		DemoGUI.Instance.IsDisconnectShown = false;
		loading.LoadTheLevel("Game_Main");
	}
}
