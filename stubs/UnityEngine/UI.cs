// Stand-in for the Unity engine (UnityEngine.UI): Graphic, Text, Image, Button, Toggle, ToggleGroup, Slider, ScrollRect (state only, nothing is drawn).
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		[SerializeField] protected Color m_Color = Color.white;
		[SerializeField] protected Material m_Material;
		[System.NonSerialized] Material m_Default;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public virtual Material material
		{
			get
			{
				if (m_Material != null)
				{
					return m_Material;
				}
				return m_Default ?? (m_Default = new Material(Shader.Find("UI/Default")));
			}
			set { m_Material = value; }
		}
	}

	public class Text : Graphic
	{
		[SerializeField] protected string m_Text = "";
		public int fontSize = 14;

		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		// Width the text takes at its font size: wide (CJK) characters a full em, others half.
		public float preferredWidth
		{
			get
			{
				float w = 0f;
				foreach (char c in m_Text)
				{
					// Unity measures text with the font's glyph metrics, but this stub estimates
					// the width from character codes alone.
					w += c >= 0x2E80 ? fontSize : fontSize * 0.5f;
				}
				return w;
			}
		}
	}

	public class Image : Graphic
	{
		[SerializeField] Sprite m_Sprite;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public float preferredWidth { get { return m_Sprite == null ? 0f : m_Sprite.width; } }
		/// <summary>
		/// The body is empty in this stub, while Unity resizes the RectTransform to the sprite's
		/// pixel size.
		/// </summary>
		public void SetNativeSize()
		{
		}
	}

	public class Selectable : MonoBehaviour
	{
		[SerializeField] bool m_Interactable = true;
		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}
		ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}
		[SerializeField] bool m_IsOn;
		[SerializeField] ToggleGroup m_Group;
		public ToggleEvent onValueChanged = new ToggleEvent();

		public ToggleGroup group { get { return m_Group; } set { m_Group = value; } }
		// Turning on turns the group's other toggles off; a change fires onValueChanged.
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value)
				{
					return;
				}
				m_IsOn = value;
				if (value && m_Group != null)
				{
					m_Group.TurnOthersOff(this);
				}
				onValueChanged.Invoke(value);
			}
		}
	}

	public class ToggleGroup : MonoBehaviour
	{
		internal void TurnOthersOff(Toggle on)
		{
			foreach (Toggle t in transform.root.GetComponentsInChildren<Toggle>(true))
			{
				if (t != on && t.group == this)
				{
					t.isOn = false;
				}
			}
		}
	}

	public class Slider : Selectable
	{
		/// <summary>
		/// Unity clamps the value to minValue..maxValue, which default to 0 and 1, and can round it
		/// to whole numbers. This stub has neither setting.
		/// </summary>
		[SerializeField] float m_Value;

		// Held within 0..1.
		public float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
	}

	public class ScrollRect : MonoBehaviour
	{
	}
}
