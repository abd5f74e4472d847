/*
 * Shows a train fact and a fill bar while the scene named in the static leveltoload loads in the
 * background. Start resets the bar, picks the next fact using the static FactNum and schedules
 * LoadNextScene two seconds later. LoadNextScene starts a coroutine that calls LoadLevelAsync.
 * Once that operation exists, Update copies its progress into the bar each frame. The static
 * fields keep their values across scene loads, so each visit to this page shows a different fact.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingPage : MonoBehaviour {

	/// <summary>
	/// Index of the fact to show next; being static, it carries over from one loading page to the
	/// next.
	/// </summary>
	public static int FactNum;
	string [] Facts = {
		"It is possible to travel from Portugal to Vietnam solely by train. At 17,000 km, this is the longest train journey in the world",
		"In parts of Cambodia people have made their own trains out of bamboo after regular services stopped running.",
		"The longest train station in England is little over 600 meters long. That’s as large as 6 football fields.",
		"Current speed record for trains is held by French TGV bullet train. He reached the speed of 584km per hour and then braked for 16 kilometers before it managed to stop.",
		"The railroads also gave us standardized time zones.",
		"Today’s bullet trains can top 300 mph.",
		"Ore trains in Sweden traveling down to the coast generate five times the amount of electricity they use, powering nearby towns and the return trip for other trains.",
		"America’s first steam locomotive lost a race to a horse.",
		"Hogwarts Express Train used in the Harry Potter movies is an actually train that runs even today in Scotland.",
		"In Moscow, stray dogs have learned to commute from the suburbs to the city. They reach the city, scavenge for food, then catch the train home in the evening.",
		"Most train horns are based on musical chords.",
		"There is a device known as a derailer. It is used to intentionally derail trains that enter into unauthorized areas.",
		"In 1869, Chinese and Irish laborers working on the Central Pacific Railway managed to lay down 10 miles of tracks in just one day. This accomplishment has not been matched even in modern times.",
	};

	/// <summary>
	/// Name of the scene to load; while it is empty the coroutine stops at once and nothing is
	/// loaded.
	/// </summary>
	public static string leveltoload=string.Empty;
	AsyncOperation _async;
	bool ChangeScene;
	void Awake()
	{
		GameObject t = new GameObject ();

					iTween.MoveTo(t,iTween.Hash("x",10,"time",1.0f));	
	}

	public Text Fact_text;
	public GameObject[] allFacts;

	void Start () {
		ChangeScene=false;
		timerVal=0;
		// The load begins two seconds after Start, so the fact stays on screen at least that long
		// before any progress shows.
		Invoke ("LoadNextScene",2);
		_ProgressBarSlider.fillAmount = 0;
		if (IsRestMenuAnimation) {
			PlayerPrefs.SetInt ("ISFromLoadingPage", 0);
		}

		if(gameConfigs.mee)
			gameConfigs.mee.showAsyncLoader ();
		// Wraps after index 9, so only Facts[0] to Facts[9] appear in turn: FactNum 10 resets to
		// 0, Facts[0] is shown and FactNum becomes 1.
		if(FactNum>=10)
		{
			FactNum = 0;
		}
		Fact_text.text = Facts[FactNum];
		FactNum++;
		Debug.Log (FactNum+" =======================================");
		factShowingtime++;
	}	

	public static int factShowingtime;
	float targeTimer=1;
	private float timerVal;
	[SerializeField] private Image _ProgressBarSlider;

	void LoadNextScene()
	{
		StartCoroutine (loadLEvelTest ());
	}


	[SerializeField] private bool IsRestMenuAnimation;


	IEnumerator loadLEvelTest()
	{
		if (leveltoload == string.Empty) 
		{
			yield break;
		}
		Debug.Log ("load scene : "+leveltoload);
		_async = Application.LoadLevelAsync (leveltoload);
		// With activation allowed, the new scene replaces this one as soon as it has loaded.
		_async.allowSceneActivation = true;
		yield return _async;
	}

	void Update () {

		// _async stays null until the coroutine calls LoadLevelAsync, so the bar keeps its zero
		// fill until then.
		if (!ChangeScene && _async!=null) {
			Debug.Log ("progress : "+_async.progress);
			_ProgressBarSlider.fillAmount = _async.progress;
		}
	}

}
