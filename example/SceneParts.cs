using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// What every scene builder makes: plain objects, buttons wired to a handler, texts.
public static class SceneParts
{
	public static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	public static Button Btn(string name, Transform parent, UnityAction onClick)
	{
		Button b = Make(name, parent).AddComponent<Button>();
		b.onClick.AddListener(onClick);
		return b;
	}

	public static Text Txt(string name, Transform parent)
	{
		return Make(name, parent).AddComponent<Text>();
	}
}
