/*
 * Shows one crew member's name, description and skill lines in an animated panel, and lets the
 * player upgrade that member one level at a time. OnPanelOpen stores the CrewInfo passed as the
 * first argument. UpdateUI then rebuilds the skill lines from a prefab, destroying the previous
 * lines first. Upgrading re-renders the panel and sends RefeshCrew so that other views can
 * refresh. Hiding plays a click sound, animates the panel out and closes it once the hide
 * completes.
 */
using System.Collections.Generic;
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class CrewPanel : AbstractAnimPanel
	{
		#region Variable Declaration

		[SerializeField] private Button closeMaskBtn;

		[SerializeField] private Text nameText;
		[SerializeField] private Text desText;

		[SerializeField] private Text skillTextPrefeb;
		[SerializeField] private Transform skillTextRoot;
		
		[SerializeField] private Button upgradeBtn;
		[SerializeField] private Button okBtn;

		private CrewInfo m_Info;
		
		#endregion

		#region Unity period
		protected override void OnUIInit()
		{
			base.OnUIInit();

			upgradeBtn.onClick.AddListener(OnClickUpgrade);
			okBtn.onClick.AddListener(OnClickHide);
			closeMaskBtn.onClick.AddListener(OnClickHide);
		}

		protected override void OnPanelOpen(params object[] args)
		{
			// args[0] must be a CrewInfo: a missing argument or one of another type throws here.
			m_Info = (CrewInfo) args[0];
	
			UpdateUI(m_Info);	
		}
		
		
		protected override void BeforDestroy()
		{
			upgradeBtn.onClick.RemoveAllListeners();
			okBtn.onClick.RemoveAllListeners();
			closeMaskBtn.onClick.RemoveAllListeners();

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
		private void CreateSkillText(CrewInfo info)
		{
			List<int> skillIdList = info.GetData().SkillList;
			for(int i = 0; i < skillIdList.Count; i++)
			{
				Text temp = UnityEngine.Object.Instantiate(skillTextPrefeb.gameObject, skillTextRoot, false).GetComponent<Text>();
				var value = info == null ? 0 : info.GetSkillValue(skillIdList[i]);
				// The localized effect text is a format string. Placeholder 0 takes the base value
				// at the same index in the shown crew's SkillBaseList, and placeholder 1 takes the
				// current skill value, so SkillBaseList must be at least as long as SkillList.
				temp.text = string.Format(TDLanguageTable.Get(TDEffectTable.GetData(skillIdList[i]).text),
					m_Info.GetData().SkillBaseList[i], value);
			}
			
		}

		private void UpdateUI(CrewInfo info)
		{
			// Old skill lines are destroyed before new ones are created, so repeated updates, such
			// as one after each upgrade, don't stack duplicate lines.
			skillTextRoot.GetChildTrsList().ForEach(p => GameObject.DestroyObject(p.gameObject));
			CreateSkillText(info);

			desText.text = TDLanguageTable.Get(info.GetData().des1.ToString());
			nameText.text = TDLanguageTable.Get(info.GetData().name.ToString());

			// Upgrade stays clickable only while the level is below lvlLimit. For example, with a
			// limit of 5, level 4 enables it and level 5 disables it.
			upgradeBtn.interactable = info.level < info.GetData().lvlLimit;
		}

		private void OnClickUpgrade()
		{
			m_Info.Upgrade(1);

			UpdateUI(m_Info);
			
			TSingleton<EventSystem>.S.Send<EventID>(EventID.RefeshCrew);
		}

		private void OnClickHide()
		{
			AudioMgr.S.PlaySound(SoundButton.defaultClickSound);
			HideSelfWithAnim();
		}
		#endregion
	}
}
