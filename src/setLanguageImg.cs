using UnityEngine;

public class setLanguageImg : MonoBehaviour {
	
	public string imgName;
	Sprite loadedSprite;

	// Use this for initialization
	void Awake () {
		// An empty imgName falls back to the object's name.
		if(imgName.Equals (string.Empty))
		{
			imgName=gameObject.name;
		}
	}

	void Start()
	{
		setImage();
	}


	void Update () {
	
	}
	
	void OnEnable()
	{
		// Subscribed only while enabled, so the sprite reloads when the language changes; a change
		// made while disabled is picked up here.
		languageSetup.languageSetupEvent+=languageSetupEventHandler;
		setImage();
	}
	
	void OnDisable()
	{
		languageSetup.languageSetupEvent-=languageSetupEventHandler;
	}
	void setImage()
	{
		// The path is resLoadPath plus the name, such as "english/Play". A missing sprite leaves
		// the renderer with null.
		loadedSprite= Resources.Load<Sprite>(languageSetup.langObj.resLoadPath+imgName);
		gameObject.GetComponent<SpriteRenderer>().sprite=loadedSprite;
	}
	public void languageSetupEventHandler()
	{
		setImage();
	}
}
