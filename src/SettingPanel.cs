/*
 * Settings panel with one action: the quality button asks EffectControl to switch quality. Either
 * close button plays the click sound and animates the panel out, and the panel is only closed
 * after its hide animation finishes, in OnPanelHideComplete.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class SettingPanel : AbstractAnimPanel
	{
		#region Variable Declaration

		[SerializeField] private Button m_BtnCloseMask;
		[SerializeField] private Button m_BtnClose;
		[SerializeField] private Button m_BtnQuality;

		#endregion

		#region Unity period

		protected override void OnUIInit()
		{
			base.OnUIInit();

			m_BtnCloseMask.onClick.AddListener(OnClickClose);
			m_BtnClose.onClick.AddListener(OnClickClose);
			m_BtnQuality.onClick.AddListener(OnClickQuality);
		}

		protected override void BeforDestroy()
		{
			// The listeners added in OnUIInit are removed here so that none outlive the panel.
			base.BeforDestroy();

			m_BtnCloseMask.onClick.RemoveAllListeners();
			m_BtnClose.onClick.RemoveAllListeners();
			m_BtnQuality.onClick.RemoveAllListeners();
		}

		#endregion

		#region Panel lifetime

		protected override void OnPanelHideComplete()
		{
			base.OnPanelHideComplete();

			CloseSelfPanel();
		}

		#endregion

		#region UI Response

		private void OnClickClose()
		{
			AudioMgr.S.PlaySound(SoundButton.defaultClickSound);

			HideSelfWithAnim();
		}

		private void OnClickQuality()
		{
			EffectControl.S.SwitchQuality();
		}

		#endregion
	}
}
