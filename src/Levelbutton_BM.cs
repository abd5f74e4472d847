/*
 * Builds the scrolling row of level buttons for the selected world when the object is enabled, and
 * destroys it again when disabled. OnEnable picks the world's sprites through an order table,
 * CreateTiles clones the template button along x and locks every level past the saved unlocked
 * count, and the slider is moved so the last unlocked level sits where the first one started.
 * RefreshTiles later unlocks every button and resets the slider the same way.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

/// <summary>
/// Holds one level record with placeholder defaults: user name, level code, level name, stars and
/// play count.
/// </summary>
public class LVO:UnityEngine.Object
{
	public string uname="dummyUname";
	public string levelcode="dummyLeveName";
	public string level_name="namebyuser";
	public int stars=5;
	public string played="111";
}


public class LevelButtonsCreator_BM : MonoBehaviour 
{


    public static LevelButtonsCreator_BM mee;

    public SliderControllerNew sliderScriptRef;

    public GameObject tile;
    
    public Sprite[] _sprits;
	public Sprite[] themsSkins;
	public Sprite[] themsSkins_W2;

	public List<LevelSObject> lvlButtons = new List<LevelSObject>();

	/// <summary>
	/// Maps each level to a theme skin index; world 1 reads only the first 30 entries and world 2
	/// the first 15.
	/// </summary>
	int[] spritesOrder_W1 = new int[]{0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,4,5,0,1,2,3,4,5,6,7,8,9,10};

	int[] spritesOrder_W2 = new int[]{4,4,2,3,2,2,4,2,2,6,6,0,2,1,3,5};

	public float spaceBetween=5;
	
	private int totalLvls=1;

    private float currentLevelDistance;

    public static int total_W1 = 30;
    public static int total_W2 = 15;
    public static int totalLevelsInGame;

    void OnEnable()
    {
        mee=this;
		if(SelectWorld_BM.selectedWorld==1)
		{
			_sprits = new Sprite[total_W1];

			Debug.Log("total_W1"+total_W1);
			
			for (int i = 0; i < total_W1; i++)
			{
				_sprits[i] = themsSkins[spritesOrder_W1[i]];
			}
			
			CreateTiles(total_W1);
			// The slider can scroll left until the last tile is in the first one's place: with 30
			// levels and a spacing of 5 that is -145.
			sliderScriptRef.maxLeft=Mathf.Round((total_W1-1)*-spaceBetween);					
		}
		else if(SelectWorld_BM.selectedWorld==2)
		{
			_sprits = new Sprite[total_W2];
			for (int i = 0; i < total_W2; i++)
			{
				_sprits[i] = themsSkins_W2[spritesOrder_W2[i]];
			}
			
			CreateTiles(total_W2);
			sliderScriptRef.maxLeft=Mathf.Round((total_W2-1)*-spaceBetween);			
		}
		
		
    }
	public void RefreshTiles()
	{
		//residtre to current level
		int Lock =1;
		if(SelectWorld_BM.selectedWorld==1)
		{
			Lock = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked,totalLvls);
		}
		else if(SelectWorld_BM.selectedWorld==2)
		{
			Lock = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked,totalLvls);
			
		}
		
		// Sets every button's isLock to 0, whatever the saved unlocked count.
		tile.GetComponent<LevelSObject>().isLock=0;
		for (int i = 1; i <= lvlButtons.Count; i++)
		{
			lvlButtons[i-1].isLock=0;
		}
		
		sliderScriptRef.isReady=true;
		
		// With 3 levels unlocked and a spacing of 5 the slider moves to x = -10, so level 3 takes
		// level 1's place.
		currentLevelDistance = -spaceBetween*(Lock-1);
		Vector3 pos=sliderScriptRef.Slider.transform.position;
		pos.x= currentLevelDistance;
		sliderScriptRef.Slider.transform.position=pos;
	}

	void CreateTiles(int total)
	{
		totalLvls=1;
		int Lock = PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked,totalLvls);		
		if(SelectWorld_BM.selectedWorld==1)
		{
			Lock = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked,totalLvls);
		}
		else if(SelectWorld_BM.selectedWorld==2)
		{
			Lock = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked,totalLvls);

		}

		// The template itself is level 1 and is always unlocked; clones start at i = 1.
		lvlButtons.Add(tile.GetComponent<LevelSObject>());
		tile.GetComponent<LevelSObject>().isLock=0;
		for (int i = 1; i < total; i++)
		{
			GameObject temp = Instantiate(tile);
			temp.transform.SetParent(transform);
			Vector3 pos= temp.transform.position;
			pos.x = pos.x + i * spaceBetween;
			temp.transform.localPosition=pos ;

			var tempTileScript= temp.GetComponent<LevelSObject>();
			tempTileScript.lvlNumber.text=""+(i+1);
            
			// i is zero-based while labels are i + 1, so with Lock = 3 levels 2 and 3 are open and
			// level 4 is the first locked one.
			if(i < Lock )
                tempTileScript.isLock=0;
			else
                tempTileScript.isLock=1;
			
			lvlButtons.Add(tempTileScript);	
						
		}
		
        sliderScriptRef.isReady=true;
        currentLevelDistance = -spaceBetween*(Lock-1);
        Vector3 pos1=sliderScriptRef.Slider.transform.position;
		pos1.x= currentLevelDistance;
		sliderScriptRef.Slider.transform.position=pos1;

		// Only the template's sprite is updated here.
		lvlButtons[0].UpdateSprite();


	}
	public void DestroyLevels()
	{
		iTween.Stop(lvlButtons[0].gameObject);
		// Starting at 1 keeps the template, which the next OnEnable adds back to the now-empty
		// list.
		for(int i = 1; i < lvlButtons.Count; i++)
		{
			Destroy(lvlButtons[i].gameObject);
		}
		lvlButtons.Clear();
		_sprits =null;
	}
	void OnDisable()
	{

		DestroyLevels();

	}
}
