// Stand-in for the Unity engine (not Unity's code): UI components; they keep state and draw nothing.
// Host: Button.onClick.Invoke() is a click; Slider.value/Toggle.isOn setters raise onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine
{
	// A UI object's transform: a box of sizeDelta around its position.
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100f, 100f);
		public Rect rect { get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }
	}

	public class Canvas : Behaviour
	{
	}
}

namespace UnityEngine.UI
{
	public class Graphic : EventSystems.UIBehaviour
	{
		public Color color = Color.white;
	}

	public class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public struct ColorBlock
	{
		public Color highlightedColor;
	}

	public class Selectable : EventSystems.UIBehaviour
	{
		public bool interactable = true;
		[SerializeField] Image m_image;
		// The button's own image unless another is set.
		public Image image
		{
			get { return m_image != null ? m_image : GetComponent<Image>(); }
			set { m_image = value; }
		}
		public ColorBlock colors = new ColorBlock { highlightedColor = Color.white };
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float>
		{
		}
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue;
		public float maxValue = 1f;
		[SerializeField] float m_Value;
		public float value
		{
			get { return m_Value; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v != m_Value)
				{
					m_Value = v;
					onValueChanged.Invoke(v);
				}
			}
		}
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}
		public ToggleEvent onValueChanged = new ToggleEvent();
		[SerializeField] bool m_IsOn = true;
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (value != m_IsOn)
				{
					m_IsOn = value;
					onValueChanged.Invoke(value);
				}
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public class EventSystem : MonoBehaviour
	{
		// Host: a pointer (finger or mouse) rests on a UI element.
		public static bool pointerOverUI;

		// The first enabled event system in the scene.
		public static EventSystem current { get { return FindObjectOfType<EventSystem>(); } }
		public bool IsPointerOverGameObject() { return pointerOverUI; }
		public bool IsPointerOverGameObject(int pointerId) { return pointerOverUI; }
	}
}
