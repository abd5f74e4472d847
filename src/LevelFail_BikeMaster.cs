/*
 * Animates the level-fail panel each time it is enabled. It restores normal time, slides the first
 * object group in from 100 units to the left and grows the second group from zero scale in a
 * stagger. It also hides the pause button. The buttons call Replay to reload the scene or GoHome
 * to return to the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFail_BikeMaster : MonoBehaviour
{
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;
    public GameObject PauseBtn;
	string[] failstring = {"Level Incomplete!","Sorry, better luck next time!",
		"Let’s Practice More!",
		"Give it another try!",
		"Another try?"}; 

    float val = 100;
    void OnEnable()
    {
        // Time is restored first so the iTween animations run even if the game was paused.
        Time.timeScale = 1f;
        float delay = 0.5f;
        foreach (GameObject tempObj in objectsType1)
        {
            iTween.MoveFrom(tempObj, iTween.Hash("x", tempObj.transform.position.x - val, "time", 1f, "delay", 0f));
            delay += 0.2f;
        }
        delay = 0.5f;
        foreach (GameObject tempObj in objectsType2)
        {
            // Each object starts 0.1 s after the previous one: 0.5 s, 0.6 s, 0.7 s and so on.
            iTween.ScaleFrom(tempObj, iTween.Hash("Scale", Vector3.zero, "time", 0.8f, "delay", delay));
            delay += 0.1f;
        }
        PauseBtn.SetActive(false);
    }
    string[] failText = { "Try  again!", "You Failed!", "Track Crash!", "Bike Busted!" };

    public void Close()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1f;
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Replay()
    {
		GoogleMobileAdsDemoScript.IwantVideoNow = false;
        Application.LoadLevel(Application.loadedLevel);
        Invoke("Close", 1f);
    }
    public void GoHome()
    {
        loading.LoadTheLevel("MENU_BIKEMASTER");
		// Leaving for the menu resets the shared fail counter; Replay does not reset it.
		GameController.totalFails = 0;
    }
}
