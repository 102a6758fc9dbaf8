/*
 * Equipment tab of the upgrade panel: a scrolling list of unequipped items plus a fixed row of
 * current-equipment cells, all drawn by EquipItemPrefeb. Init must run first; it hooks the list
 * renderer, subscribes to RefeshEquip and fills both views, and Destroy removes the subscription.
 * SelectId and isChooseMode are shared with the cells and EquipPanel. Choose mode hides the list,
 * so that a click on a current cell swaps in the selected item.
 */
using System.Collections.Generic;
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class UpgradeEquipGroup : MonoBehaviour
	{
		#region Variable Declaration

		// Equip List
		[SerializeField] private IUListView m_ListView;

		// Current Equip bar & Item
		[SerializeField] private EquipItemPrefeb[] m_CurrentEquip;

		private List<EquipInfo> m_UnEquips;
		/// <summary>
		/// -1 means that no item is selected for choose mode.
		/// </summary>
		public int SelectId = -1;
		public bool isChooseMode;

		private AbstractPanel m_Panel;
		#endregion

		#region Public

		public void Init(AbstractPanel panel)
		{
			m_Panel = panel;

			m_ListView.SetCellRenderer(OnCellRenderer);

			TSingleton<EventSystem>.S.Register<EventID>(EventID.RefeshEquip, RefeshEquip);

			RefeshCurrentEquip();

			RefeshListView();
		}

		public void Destroy()
		{
			m_UnEquips.Clear();
			TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.RefeshEquip, RefeshEquip);
		}

		private void OnCellRenderer(Transform root, int index)
		{
			root.GetComponent<EquipItemPrefeb>().SetData(m_UnEquips[index], this, m_Panel);
		}

		private void RefeshListView()
		{
			// The list is fetched again before its count is set, so that OnCellRenderer indexes
			// the new list.
			m_UnEquips = TSingleton<EquipMgr>.S.GetUnEquipedList();

			m_ListView.SetDataCount(m_UnEquips.Count);
		}

		private void RefeshCurrentEquip()
		{
			List<int> idList = TSingleton<EquipMgr>.S.GetEquipedList();
			for(int i = 0; i < m_CurrentEquip.Length; ++i)
			{
				// A slot beyond the equipped list shows no item.
				var id = i < idList.Count ? idList[i] : -1;

				m_CurrentEquip[i].SetData(i < idList.Count ? TSingleton<EquipMgr>.S.GetEquipInfoById(id) : null, this, m_Panel);
			}
		}

		private void RefeshEquip(int key, params System.Object[] param)
		{
			RefeshListView();
			RefeshCurrentEquip();
		}

		public void EnterChooseMode(int selectID)
		{
			SelectId = selectID;
			isChooseMode = true;
			m_ListView.gameObject.SetActive(false);
		}

		public void ExitChooseMode()
		{
			SelectId = -1;
			isChooseMode = false;
			m_ListView.gameObject.SetActive(true);
		}
		#endregion
	}
}
