// Part of the Unity engine stand-in: UnityEngine.UI widgets as data (Text, Image, Scrollbar, Button, Toggle).
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
		public Font font { get; set; }
	}

	public class Image : Graphic
	{
		Sprite overrideSpr;
		float fill = 1f;
		public Sprite sprite { get; set; }

		/// Shown instead of sprite while set; reads back the shown sprite.
		public Sprite overrideSprite
		{
			get { return overrideSpr != null ? overrideSpr : sprite; }
			set { overrideSpr = value; }
		}

		public float fillAmount
		{
			get { return fill; }
			set { fill = Mathf.Clamp01(value); }
		}
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		[System.Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Scrollbar : Selectable
	{
		float val;

		public float value
		{
			get { return val; }
			set { val = Mathf.Clamp01(value); }
		}
	}

	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}
}
