// Stand-in for Unity's UI system: graphics, texts, buttons, masks, events and the pointer handlers.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

	public class CanvasRenderer
	{
		Color color = Color.white;
		public void SetColor(Color color) { this.color = color; }
		public Color GetColor() { return color; }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();
	}

	public class Image : Graphic
	{
		public Sprite sprite;

		public void SetNativeSize()
		{
			if (sprite != null) ((RectTransform)transform).sizeDelta = sprite.rect.size;
		}
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
		public Font font;
		public int fontSize = 14;
		public TextAnchor alignment;
	}

	public struct SpriteState
	{
		public Sprite pressedSprite;
	}

	public class Selectable : Behaviour
	{
		public enum Transition { None, ColorTint, SpriteSwap }

		public bool interactable = true;
		public Image image;
		public Transition transition = Transition.ColorTint;
		public SpriteState spriteState;
	}

	public class Button : Selectable
	{
		/// <summary>
		/// Nothing in this stub raises onClick on a press, so a tap must call Invoke itself;
		/// Unity's Button raises it when it is clicked while interactable.
		/// </summary>
		public UnityEvent onClick { get; } = new UnityEvent();
	}

	public class Mask : Behaviour
	{
		public bool showMaskGraphic = true;
	}

	public class Outline : Behaviour
	{
		public Color effectColor;
	}
}
