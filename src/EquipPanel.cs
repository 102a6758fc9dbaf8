/*
 * Detail panel for one equipment item, opened with the EquipInfo and its UpgradeEquipGroup. It
 * shows the level, description, name, piece progress on a slider and formatted skill lines, and
 * offers equip/unequip and level-up. While fewer than 4 items are equipped, equipping goes
 * straight through EquipMgr. With 4 equipped, an unequipped item puts the group into choose mode
 * instead, so the player picks a slot, and the panel hides in every case. Level-up is gated on the
 * piece slider being full.
 */
using System.Collections.Generic;
using SydaTia.Game;
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class EquipPanel : AbstractAnimPanel
	{
		#region Variable Declaration

		[SerializeField] private Button m_BtnCloseMask;
		[SerializeField] private Button m_BtnClose;

		[SerializeField] private Button m_BtnLvlUp;
		[SerializeField] private Button m_BtnEquip;
		[SerializeField] private Button m_BtnUnEquip;

		[SerializeField] private Text m_TxtName;
		[SerializeField] private Text m_TxtDesc;
		[SerializeField] private Text m_TxtAttrs;
		[SerializeField] private Image m_Icon;

		[SerializeField] private Slider m_SldExp;

		[SerializeField] private Text m_TxtLvl;
		[SerializeField] private Text m_TxtExp;

		private EquipInfo m_Info;
		private UpgradeEquipGroup m_EquipGroup;
		#endregion

		#region Unity period

		protected override void OnUIInit()
		{
			base.OnUIInit();

			m_BtnClose.onClick.AddListener(CloseSelf);
			m_BtnCloseMask.onClick.AddListener(CloseSelf);

			m_BtnEquip.onClick.AddListener(OnClickSwitchEquip);
			m_BtnUnEquip.onClick.AddListener(OnClickSwitchEquip);
			m_BtnLvlUp.onClick.AddListener(OnClickLevelUp);
		}

		protected override void OnPanelOpen(params object[] args)
		{
			// args[0] must be an EquipInfo and args[1] the group. Both are kept for the click
			// handlers.
			m_Info = (EquipInfo) args[0];
			m_EquipGroup = (UpgradeEquipGroup) args[1];
			UpdateUI(m_Info);
		}

		#endregion

		#region Panel lifetime

		protected override void OnClose()
		{
			base.OnClose();
		}

		protected override void BeforDestroy()
		{
			base.BeforDestroy();

			m_BtnClose.onClick.RemoveAllListeners();
			m_BtnCloseMask.onClick.RemoveAllListeners();
			m_BtnEquip.onClick.RemoveAllListeners();
			m_BtnUnEquip.onClick.RemoveAllListeners();
			m_BtnLvlUp.onClick.RemoveAllListeners();
		}

		private void CloseSelf()
		{
			AudioMgr.S.PlaySound(SoundButton.defaultClickSound);

			HideSelfWithAnim();
		}

		protected override void OnPanelHideComplete()
		{
			base.OnPanelHideComplete();

			CloseSelfPanel();
		}

		#endregion

		private void UpdateUI(EquipInfo info)
		{
			m_TxtLvl.text = info.level.ToString();
			m_TxtDesc.text = TDLanguageTable.Get(info.Data().equipDes.ToString());
			m_TxtName.text = info.Data().id.ToString();
			
			// Only one of Equip and UnEquip is visible, chosen by isEquiped.
			m_BtnEquip.gameObject.SetActive(!info.isEquiped);
			m_BtnUnEquip.gameObject.SetActive(info.isEquiped);
			
			RefeshPiece(info);
			RefeshEquipBtn(info);
			RefeshSkill(info);
		}

		private void RefeshEquipBtn(EquipInfo info)
		{
			m_BtnEquip.gameObject.SetActive(!info.isEquiped);
			m_BtnUnEquip.gameObject.SetActive(info.isEquiped);
		}

		private void RefeshPiece(EquipInfo info)
		{
			// Fill = owned pieces / pieces needed for this level, e.g. 3 of 6 gives 0.5; the
			// level-up button checks for 1 or more. At level 5 and above nothing is needed any
			// more, and the bar stays empty so the item levels no further.
			int needPiece = TSingleton<EquipMgr>.S.GetNeedPieceByLevel(info.level);
			m_SldExp.value = needPiece == 0 ? 0f : (float) info.ownPiece / needPiece;
			m_TxtExp.text = $"{info.ownPiece}/{needPiece}";
		}

		private void RefeshSkill(EquipInfo info)
		{
			List<int> skillIdList = info.Data().SkillList;
			// Every skill line is followed by a newline, so the text ends with one. An empty
			// SkillList leaves the text empty.
			string originalText = "";
			for(int i = 0; i < skillIdList.Count; i++)
			{
				var value = info == null ? 0 : info.GetSkillValue(skillIdList[i]);
				// Placeholder 0 takes the base value at the same index in SkillBaseList, and
				// placeholder 1 takes the item's current value for that skill.
				originalText += string.Format(TDLanguageTable.Get(TDEffectTable.GetData(skillIdList[i]).text),
					info.Data().SkillBaseList[i], value) + "\n";

			}

			m_TxtAttrs.text = originalText;
		}
		#region UI Response

		private void OnClickSwitchEquip()
		{
			if(m_Info == null)
			{
				return;
			}

			// With 3 or fewer equipped, any item toggles directly. With 4 equipped, only
			// unequipping toggles directly; an unequipped item instead hands its id to the group's
			// choose mode, and the slot is then picked from the current-equipment cells.
			if(TSingleton<EquipMgr>.S.GetCurrentEquipNum() < 4)
			{
				TSingleton<EquipMgr>.S.SwitchEquip(m_Info);
			}
			else
			{
				if(m_Info.isEquiped)
				{
					TSingleton<EquipMgr>.S.SwitchEquip(m_Info);
				}
				else
				{
					m_EquipGroup.EnterChooseMode(m_Info.id);
				}
			}

			RefeshEquipBtn(m_Info);

			HideSelfWithAnim();
		}

		private void OnClickLevelUp()
		{
			// The slider reaches 1 only once the owned pieces cover the need, for example 6 of 6.
			// After the level-up, UpdateUI recomputes the need for the new level.
			if(m_SldExp.value >= 1f)
			{
				TSingleton<EquipMgr>.S.EquipLevelUp(m_Info);
				UpdateUI(m_Info);
			}
		}
		#endregion
	}
}
