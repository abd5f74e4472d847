/*
 * Shows the multiplayer result screen. Open records whether the player won and activates the
 * object, so OnEnable fills in avatars and names, enlarges the winner's frame and starts the entry
 * tweens. On a win it pays out twice the world's stake with a counting animation, and page actions
 * run one second later. While enabled it listens for home, back and rematch-request events, and
 * its buttons lead home, request a rematch or open the store.
 */
using UnityEngine;
using UnityEngine.UI;
public class MultiPlayerFinish : MonoBehaviour{

	public StorePage_BM storePageRef;

	public GameObject [] objectsType1;
	public GameObject [] objectsType2;
	public GameObject [] objectsType3;
	public Text PlayerText;
	public Text OpponentText;
	public Text CoinsText;
	public GameObject Prize;
	public GameObject [] CoinRef;
	public Transform coinFin;
	public Image Player;
	public Image Opponent;
	public Text YourName;
	public Text OpponentName;
	public bool IsWinner;
	public Button RematchButton;
	Text prizeText;
	private float val = 1000;
	/// <summary>
	/// Indexed by languageSetup.CurrentlangIndex, so both arrays need an entry for every language
	/// index; the last entry goes through ArabicFixer before display.
	/// </summary>
	string [] winner_m = {"Winner","Gagnant","Ganador","Vencedora","Vincitore","Winnaar","победитель","Gewinner","우승자","优胜者","勝者",RevesreTxt("الفائز")};
	string [] lost_m = {"Lost","Perdu","Perdido","Perdido","Perduto","De weg kwijt","Потерял","Hat verloren","잃어버린","丢失","失われた",RevesreTxt("ضائع")};
	public static MultiPlayerFinish Instance;
	void Awake()
	{
		Instance = this;
	}
	
	void Start () {
	}

	void OnEnable()
	{
		GameConfigs2015.GoHomeEvent += (Home);
		GameConfigs2015.GotRematchEvent += (GotRematchRequest);
		ExitPageImage.BackPressedEvent += ( Home);
		Player.sprite = DemoGUI.Instance.Profiles[PlayerPrefs.GetInt("PlayerIndex")];
		// The modulo keeps a non-negative stored index in 0..29; an opponent picture or name from
		// DemoGUI then replaces these defaults.
		Opponent.sprite = DemoGUI.Instance.Profiles[PlayerPrefs.GetInt("OpponentIndex")%30];
		if(DemoGUI.Instance.OpponentProfileImg!=null)
		{
			Opponent.sprite=DemoGUI.Instance.OpponentProfileImg;}
		if(!string.IsNullOrEmpty(DemoGUI.Instance.OpponentName))
		{
			OpponentName.text=DemoGUI.Instance.OpponentName;
		}
		
		if(AdsManager.myPicture!=null)
			Player.sprite=Sprite.Create(AdsManager.myPicture, new Rect(0,0,AdsManager.myPicture.width,AdsManager.myPicture.height), Vector2.zero);
		if(!string.IsNullOrEmpty(AdsManager.myName))
		{
			YourName.text=AdsManager.myName;
		}
		// Open sets IsWinner before SetActive, so the value is already current when OnEnable reads
		// it here.
		if(IsWinner)
			Player.transform.parent.localScale = Vector3.one*1.2f;
		else
			Opponent.transform.parent.localScale = Vector3.one*1.2f;
		
		// Each object is stopped before tweening so that reopening the screen does not stack
		// animations. Group 1 drops in from 1000 units above after 0.5 s, group 2 scales up one by
		// one 0.1 s apart starting at 0.2 s, and group 3 fades in over 1 s.
		foreach(GameObject go in objectsType1)
		{
			iTween.Stop(go);
			iTween.MoveFrom(go,iTween.Hash("y", go.transform.position.y + val,"time",0.5f,"delay",0.5f));
		}
		float delayy=0.2f;
		foreach(GameObject go in objectsType2)
		{
			iTween.Stop(go);
			iTween.ScaleFrom(go,iTween.Hash("Scale",Vector3.zero,"time",0.4f,"delay",delayy));
			delayy += 0.1f;
		}
		foreach(GameObject go in objectsType3)
		{
			iTween.Stop(go);
			iTween.FadeFrom(go,iTween.Hash("a",0,"time",1f));
		}
		CoinsText.text = StoreManager.GetCoins() + "";
		
	}
	
	/// <summary>
	/// Removes the handlers that OnEnable subscribed.
	/// </summary>
	void OnDisable()
	{
		GameConfigs2015.GoHomeEvent -= (Home);
		GameConfigs2015.GotRematchEvent -= (GotRematchRequest);
		ExitPageImage.BackPressedEvent -= ( Home);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
	public static string RevesreTxt(string aa)
	{
		string str = ArabicSupport.ArabicFixer.Fix(aa);
		return str;
	}
	/// <summary>
	/// Wins add the prize and increment the mul_wins preference; either way the result texts follow
	/// the current language.
	/// </summary>
	public void Open(bool isWin)
	{
		print("iswin "+isWin);
		IsWinner = isWin;
		gameObject.SetActive(true);
		DemoGUI.Instance.IsDisconnectShown = true;
		if(isWin)
		{
			AddPrize();
			
			PlayerText.text = winner_m[languageSetup.CurrentlangIndex];
			OpponentText.text =lost_m[languageSetup.CurrentlangIndex] ;
			int t=PlayerPrefs.GetInt("mul_wins",0);
			PlayerPrefs.SetInt("mul_wins",PlayerPrefs.GetInt("mul_wins")+1);
		}
		else
		{
			PlayerText.text = lost_m[languageSetup.CurrentlangIndex] ;
			OpponentText.text = winner_m[languageSetup.CurrentlangIndex] ;
		}
		
			Invoke ("CallRunActions",1);
	}

	/// <summary>
	/// Runs one second after Open by name; level and world are passed as 0.
	/// </summary>
	void CallRunActions()
	{
		if(IsWinner)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 0,0);
		}
		else
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, 0,0);
		}
	}
	
	/// <summary>
	/// Stakes are indexed by selectedWorld - 3, so world 3 uses PayToPlay[0]. The coins are added
	/// at once, and the texts then count up over 2 s.
	/// </summary>
	void AddPrize()
	{
		StoreManager.AddCoins(SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3] * 2,true);
		CoinsText.text = StoreManager.GetCoins().ToString();
		Prize.SetActive(true);
		prizeText = Prize.GetComponentInChildren<Text>();
		prizeText.text = (SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3] * 2).ToString();
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3] * 2, "onupdate","UpdateCoinsText","time",2f,"easetype",iTween.EaseType.linear,"oncomplete","CoinsAnimFinish" ));
	}
	
	/// <summary>
	/// Shows the total as if the prize were still arriving: with a 100 stake (200 prize) and 1200
	/// coins after payout, a tween value of 50 shows 1050.
	/// </summary>
	void UpdateCoinsText(int val)
	{
		prizeText.text = val.ToString();
		CoinsText.text = (StoreManager.GetCoins() - SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3] * 2 + val).ToString();
	}
	
	void CoinsAnimFinish()
	{
		prizeText.text = (SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3] * 2).ToString();
		CoinsText.text = StoreManager.GetCoins().ToString();
	}

	
	/// <summary>
	/// For live games the room is left and the connection closed; AI games skip that. Both then
	/// return to menu page 3.
	/// </summary>
	public void Home()
	{
		if(!Menu_BikeMaster.Is_Ai)
		{
			DemoGUI.Instance.ResetValues();
			DemoGUI.Instance.GameInstance.OpLeaveRoom(true);
			DemoGUI.Instance.GameInstance.Disconnect();
		}
		AllMenuController_BikeMaster.startwithPage=3;
		loading.LoadTheLevel("MENU_BIKEMASTER");
	}
	
	/// <summary>
	/// Asking for a rematch needs at least one stake, otherwise the store opens; the button is
	/// disabled in every case, so each screen allows one attempt.
	/// </summary>
	public void Rematch()
	{
		int coins = StoreManager.GetCoins ();
		Debug.Log (DemoGUI.Instance.GameInstance.CheckConnection () + " rematch---" + coins);
		if(coins < SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3])
		{
			storePageRef.Open();
		}
		else if(DemoGUI.Instance.GameInstance.CheckConnection())
		{
			DemoGUI.Instance.GameInstance.SendRematchRequest();
		}
		else
		{
			gameConfigs.mee.jarToast("Player Already left...!");
		}
		
		
		RematchButton.interactable = false;
	}
	
	/// <summary>
	/// The receiving player declines if they cannot afford the stake and is sent to the store.
	/// </summary>
	public void GotRematchRequest()
	{
		int coins = StoreManager.GetCoins ();
		if(coins < SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3])
		{
			DemoGUI.Instance.GameInstance.DeclinedRematchRequest();
			storePageRef.Open();
		}
		else
		{
			DemoGUI.Instance.GameInstance.AcceptedRematchRequest();
		}
	}

	public void OpenStore()
	{
		storePageRef.Open ();
	}


	#region share

	public void Shareit()
	{
		Debug.Log("shareit.....");
		AdsManager.mee.ShareFBMatch3(8,string.Empty);
	}
	#endregion
}
