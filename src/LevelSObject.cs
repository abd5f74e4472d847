/*
 * Drives one level tile in the level-select slider: it shows the level's sprite, lock state and
 * earned stars, and grows when it comes near objToCheck. Start picks the sprite; checkstars runs
 * after 0.2 seconds, and focus checks begin after 0.5 seconds. From then on LateUpdate compares
 * the distance each frame and stores the focused tile's level in
 * LevelSelection_BikeMaster.SelectedLevel.
 */
using UnityEngine;

public class LevelSObject : MonoBehaviour {

    public Transform objToCheck;                       
    public Transform selected;                          
    public TextMesh lvlNumber;                         
    public SpriteRenderer skin;                         
    public SliderControllerNew sliderControlerRef; 
    public LevelButtonsCreator_BM levelsBtnCreatorRef;
    public GameObject Lockimage;
    public GameObject[] star_image;
    public int isLock;
    
    private Vector3 orgPos;                             
    private bool canCheck;
    private bool runOnce = false;       
    Color col1, col2;
    
    // Use this for initialization
	void Start ()                                       
    {
        orgPos = transform.localPosition;               
        Invoke("ActiveChecking", 0.5f);        
        UpdateSprite();
        // Two alpha variants of the skin colour: full for unlocked tiles, 0.3 for locked ones.
        col1 = skin.color;
        col1.a = 1;
        col2 = skin.color;
        col2.a = 0.3f;
        PlayerPrefs.GetString(PlayerPrefManager.LevelStars, "03000000000000000000");
      
        Invoke("checkstars", .2f);
    }
    /// <summary>
    /// Reads the int stored as "LevelStars" plus the level number, e.g. LevelStars5 = 2 lights the
    /// first two of the three images. Locked tiles, and values other than 1 to 3, show no stars.
    /// </summary>
    void checkstars()
    {
        string stars=string.Empty;

        //level star
        stars = stars+PlayerPrefs.GetInt("LevelStars" + lvlNumber.text, 0);
        int levelstarpos = int.Parse(lvlNumber.text);
        star_image[0].SetActive(false);
        star_image[1].SetActive(false);
        star_image[2].SetActive(false);
        if (isLock == 0)
        {
            if (stars == "3")
            {
                star_image[0].SetActive(true);
                star_image[1].SetActive(true);
                star_image[2].SetActive(true);
            }
            else if (stars == "2")
            {
                print("aab");
                star_image[0].SetActive(true);
                star_image[1].SetActive(true);
            }
            else if (stars == "1")
            {
                star_image[0].SetActive(true);
            }
        }
    }
    public void UpdateSprite ()
    {
        // Levels are numbered from 1 and the sprite array from 0, so level 1 uses _sprits[0];
        // lvlNumber must hold an integer.
        skin.sprite = levelsBtnCreatorRef._sprits[int.Parse(lvlNumber.text) - 1];
    }
    void ActiveChecking()                               
    {
        canCheck = true;                                
    }

    void LateUpdate ()                                  
    {
        if (canCheck == false)                          
        {
            return;
        }

        if (checkFocusedBtn() < 4)                   
        {
            // The object's name marks its state, so each scale tween starts only once per change
            // of focus.
            if (gameObject.name != "Big")               
            {
                gameObject.name = "Big";                
                //scaling up the button and storing current selected button
                iTween.ScaleTo(gameObject, iTween.Hash("Scale", Vector3.one * 1.5f, "time", 0.5));
                LevelSelection_BikeMaster.SelectedLevel = int.Parse(lvlNumber.text);
            }
        }
        else        
        {
            if (gameObject.name != "small")             
            {
                gameObject.name = "small";              
                iTween.ScaleTo(gameObject, iTween.Hash("Scale",(Vector3.one), "time", 0.5));
            }
        }
        if (isLock == 1)
        {
            skin.color = col2;
            Lockimage.SetActive(true);
        }
        else
        {
            skin.color = col1;
            Lockimage.SetActive(false);
        }
    }

    /// <summary>
    /// Rounded distance to objToCheck: 3.4 rounds to 3 and counts as focused, while 3.6 rounds to 4
    /// and does not.
    /// </summary>
    int checkFocusedBtn ()
    {
        int closVal = Mathf.RoundToInt(Vector3.Distance(transform.position, objToCheck.position));
        return closVal;
    }
	
}
