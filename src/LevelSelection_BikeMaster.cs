/*
 * Runs the level-select screen: opening shows its objects and may ask for a rating, and enabling
 * plays the entry tweens. Its buttons close the screen to go to world select, the menu, an unlock
 * purchase or the upgrade page. SelectedLevel is set by the focused tile and read here as a
 * 1-based index into the level data.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection_BikeMaster : MonoBehaviour {

    public Menu_BikeMaster menuScriptRef;
    public UpgradePage_BikeMaster upgradeScriptRef;
    public LevelButtonsCreator_BM levelButtonsCreatorRef;
    public SelectWorld_BM worldSelectionRef;
    public RateUs_BM rateScriptRef;

    public GameObject[] objs;
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;
    
    public Image title;
    public Sprite[] titleImgs;

    public static int SelectedLevel = 0;
    public static LevelSelection_BikeMaster mee;
    private int levelsUnlocked = 1;
    private float moveValue = 100;

    void Start()
    {
        mee = this;
    }

    public void showrating()
    {
        Debug.Log("showrate");
        
        rateScriptRef.Open();
        rateScriptRef.AssignText("Rate to support");
    }
    /// <summary>
    /// The rating popup appears only when the selected level is in gameConfigs' list and the rated
    /// pref is still 0.
    /// </summary>
    public void Open()
    {
        Menu_BikeMaster.instance.top_bg.SetActive(true);
        foreach (GameObject objToOpen in objs)
            objToOpen.SetActive(true);

        if (gameConfigs.mee && gameConfigs.mee.ratingPopupInThisLevels.Contains(SelectedLevel))
        {
            Debug.Log("now ShowRate..");
            
            if (PlayerPrefManager.getIntVal(PlayerPrefManager.rated, 0) == 0)
            {
                print("sam showing rating2");
                showrating();
            }else{
                print("sam already rated..");
            }
        }

    }

    /// <summary>
    /// Type-1 objects slide in from 100 units above, type-2 objects from 100 below, and type-3
    /// objects fade in; the title sprite follows the selected world, with world 1 using
    /// titleImgs[0].
    /// </summary>
    void OnEnable()
    {
        foreach (GameObject objToMove1 in objectsType1)
            iTween.MoveFrom(objToMove1, iTween.Hash("y", (objToMove1.transform.position.y + moveValue), "time", 1));

        foreach (GameObject objToMove2 in objectsType2)
            iTween.MoveFrom(objToMove2, iTween.Hash("y", (objToMove2.transform.position.y - moveValue), "time", 1));

        foreach (GameObject objToMove3 in objectsType3)
            iTween.FadeFrom(objToMove3, iTween.Hash("a", 0, "time", 0.5f));
        DailyChallangePage_BM.isDailyChalLevelPlaying = false;
        title.overrideSprite = titleImgs[SelectWorld_BM.selectedWorld-1];
    }

    public void Close ()
    {
        // Removes the preview level instantiated by OpenUpgrade; Close runs before every change of
        // page.
        Destroy(Menu_BikeMaster.instance.MyLevel_prefab);
        foreach (GameObject objToClose in objs)
            objToClose.SetActive(false);
    }

    public void OpenWorldSelection ()
    {
        Close();
        worldSelectionRef.Open();
    }

    public void OpenMenu ()
    {
        Close();
        menuScriptRef.Open(0);
       
    }

    public void StoreLevlsunlock()
    {
        Debug.Log("unlock levels..");
        GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[6]);
    }
    public void unlockalllevels ()
    {
            // Every level of both worlds is unlocked; the tiles are then refreshed to show it.
            PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked, 30);
            PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wb_Unlocked, 15);
            objectsType1[2].gameObject.SetActive(false);
            LevelButtonsCreator_BM.mee.RefreshTiles();
    }

    public void OpenUpgrade ()
    {
        // Only an unlocked level leads on. Its prefab is instantiated from the level data
        // (SelectedLevel 3 uses Levelsdata[2]), hidden and parented under the level container, and
        // Close destroys it again on leaving. A locked level does nothing.
        Debug.Log("SelectedLevel " + SelectedLevel +" stats "+levelButtonsCreatorRef.lvlButtons[SelectedLevel - 1].isLock);
        if ((levelButtonsCreatorRef.lvlButtons[SelectedLevel - 1].isLock) == 0)
        {
            Close();
            upgradeScriptRef.Open();
            Menu_BikeMaster.instance.MyLevel_prefab = Instantiate(gameConfigs.mee.level_container.GetComponent<Levls_obj>().Levelsdata[SelectedLevel-1]);
            Menu_BikeMaster.instance.MyLevel_prefab.SetActive(false);
            Menu_BikeMaster.instance.MyLevel_prefab.transform.parent = gameConfigs.mee.level_container.transform;
        }
    }
}
