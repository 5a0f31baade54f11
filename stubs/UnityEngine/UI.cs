// Stand-in for Unity's UI (UnityEngine.UI): graphics and controls that keep their state. Their
// objects get a RectTransform, as UI objects do in Unity.

namespace UnityEngine
{
	public class Canvas : Behaviour { }

	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid (Vector2 sp, Camera eventCamera);
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		float fill = 1;

		public float fillAmount {
			get { return fill; }
			set { fill = Mathf.Clamp01 (value); }
		}
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable { }

	public class InputField : Selectable
	{
		public string text;
	}
}
