/*
 * Scrolling list shared by the Boat and Crew tabs of the upgrade panel, with a breakthrough
 * button. Show records the state and sets the list count. For Boat, the count comes from the
 * handlers GetHandlersFromLimit returns for the current core level; for any other state, there is
 * one row per crew table entry. OnCellRenderer repeats the same state branch to give each row its
 * UpgradeHandler, and the crew-gained and core-level events recount the list, so the count and the
 * rendered handlers stay in step.
 */
using System.Collections.Generic;
using Qarth;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class UpgradeScrollGroup : MonoBehaviour
	{
		#region Variable Declaration
		// Breakthrough button
		[SerializeField] private UpgradeThroughButton m_BtnBreakthrough;

		// List
		[SerializeField] private IUListView m_ListView;

		[SerializeField] private ScrollRect m_ScrollRect;

		private int m_StateId;

		private AbstractPanel m_PanelParent;
		#endregion

		#region Public

		public void Init(AbstractPanel panel, ResLoader loader)
		{
			m_ListView.SetCellRenderer(OnCellRenderer);
			m_PanelParent = panel;

			m_BtnBreakthrough.Init(panel);
			
			// These subscriptions are removed in this object's OnDestroy rather than by the panel.
			TSingleton<EventSystem>.S.Register<EventID>(EventID.OnGetCrew, OnRefeshList);
			TSingleton<EventSystem>.S.Register<EventID>(EventID.OnCoreLvlAdd, OnRefeshList);
		}

		private void OnDestroy()
		{
			TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnGetCrew, OnRefeshList);
			TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnCoreLvlAdd, OnRefeshList);
		}

		public void Show(UpgradePanel.UpgradeState state, UnityAction initCallback = null)
		{
			m_StateId = (int) state;
			if(initCallback != null)
			{
				// The button is set up only when a callback is given, so a redraw without one
				// leaves it unchanged.
				m_BtnBreakthrough.Show(state, initCallback);
			}

			if(m_StateId == (int) UpgradePanel.UpgradeState.Boat)
			{
				List<UpgradeHandler> upgrade = TSingleton<UpgradeHandlerMgr>.S.GetHandlersFromLimit(m_StateId,
					DataClassHandler<GameData>.data.coreData.coreLvl);

				// A null handler list leaves the previous count in place.
				if(upgrade != null)
				{
					m_ListView.SetDataCount(upgrade.Count);
				}
			}
			else
			{
				m_ListView.SetDataCount(TDCrewTable.count);

			}
		}
		#endregion
		#region UI Response

		private void OnCellRenderer(Transform root, int index)
		{
			if(m_StateId == (int) UpgradePanel.UpgradeState.Boat)
			{
				// The list is fetched per cell, so it reflects the current core level.
				List<UpgradeHandler> upgrade = TSingleton<UpgradeHandlerMgr>.S.GetHandlersFromLimit(m_StateId,
					DataClassHandler<GameData>.data.coreData.coreLvl);

				if(upgrade != null)
				{
					root.GetComponent<UpgradeItemBase>().SetUpgradeHandler(m_PanelParent, upgrade[index], index);
				}
			}
			else
			{
				// Crew rows read from offset 6, so row 0 uses upgradeHandlerList[6] and row i uses
				// 6 + i.
				var upgradeHandle = TSingleton<UpgradeHandlerMgr>.S.upgradeHandlerList[6 + index];

				root.GetComponent<UpgradeItemBase>().SetUpgradeHandler(m_PanelParent, upgradeHandle, index);
			}
		}

		private void OnRefeshList(int key, params System.Object[] param)
		{
			if(m_StateId == (int) UpgradePanel.UpgradeState.Boat)
			{
				List<UpgradeHandler> upgrade =
					TSingleton<UpgradeHandlerMgr>.S.GetHandlersFromLimit(m_StateId, DataClassHandler<GameData>.data.coreData.coreLvl);

				if(upgrade != null)
				{
					m_ListView.SetDataCount(upgrade.Count);
				}
			}
			else
			{
				m_ListView.SetDataCount(TDCrewTable.count);
			}
		}
		#endregion
	}
}
