/*
 * Runs a like-us panel. Each time it is enabled, it stops old tweens and animates its objects in:
 * objectsType1 slide down from 1000 units above, objectsType2 grow from zero, and objectsType3
 * fade in. OpenMenu hides the panel and opens the menu, and LikeUs stores the liked flag as 1.
 */
using UnityEngine;

public class LikeUs_BM : MonoBehaviour
{

    public Menu_BikeMaster menuScriptRef;
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;
    float val = 1000;
    // Use this for initialization
    void Start()
    {
    }
    void OnEnable()
    {
        foreach(GameObject g in objectsType1)
        {
            iTween.Stop(g);
            iTween.MoveFrom(g, iTween.Hash("y", g.transform.position.y + val, "time", 1.5f, "delay", 0f));
        }
        float delay = 0.5f;
        foreach(GameObject g in objectsType2)
        {
            iTween.Stop(g);
            iTween.ScaleFrom(g, iTween.Hash("Scale", Vector3.zero, "time", 1f, "delay", delay));
            // Grow-ins are staggered 0.2 s apart, starting at 0.5 s: 0.5, 0.7, 0.9 and so on.
            delay += 0.2f;
        }
        foreach(GameObject g in objectsType3)
        {
            iTween.Stop(g);
            iTween.FadeFrom(g, iTween.Hash("a", 0, "time", 1f));
        }
    }
    public void Close()
    {
        gameObject.SetActive(false);
    }
    public void Open()
    {
        gameObject.SetActive(true);
    }
    public void OpenMenu()
    {
        Close();
        menuScriptRef.Open(0f);
    }
    public void LikeUs()
    {
        PlayerPrefManager.setIntVal(PlayerPrefManager.liked, 1);
    }
}
