using UnityEngine;

/// <summary>
/// Editor tutorial: Nexthelp shows the step that Helpcount names and hides the others.
/// </summary>
public class Tutorialhelp : MonoBehaviour
{
	public static Tutorialhelp Obj;
	public static bool HelpMode;
	public static int Helpcount;
	public GameObject[] helpSteps;

	void Awake()
	{
		Obj = this;
	}
	void Start()
	{
		HelpMode = true;
		Helpcount = 0;
		Nexthelp();
	}
	public void Nexthelp()
	{
		for (int i = 0; i < helpSteps.Length; i++)
		{
			helpSteps[i].SetActive(i == Helpcount);
		}
	}
}
