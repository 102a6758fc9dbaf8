/*
 * One tab button of the upgrade panel. SetSelect highlights it with white text and a 1.1 scale, or
 * restores the fixed unselected text colour and unit scale. The panel also reads its Button and
 * its background colour.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class ToggleButton : MonoBehaviour
	{
		[SerializeField] private Text m_NameText;
		[SerializeField] private Image m_BgImage;
		
		[SerializeField] private Button m_ToggleButton;
		
		public void SetSelect(AbstractPanel panel, bool isSelect)
		{
			var order = panel.GetComponent<Canvas>().sortingOrder;
			m_NameText.color = isSelect ? Color.white
				: new Color(0.572f, 0.45f, 0.074f, 1f);

			this.transform.localScale = isSelect ? Vector3.one * 1.1f : Vector3.one;
		}

		public Button ToggleBtn
		{
			get { return m_ToggleButton; }
		}

		public Color GetBgColor()
		{
			return m_BgImage.color;
		}
	}
}
