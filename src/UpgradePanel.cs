/*
 * Upgrade screen with three tabs, Boat, Crew and Items, switched by reflection. Each toggle's
 * GameObject name must match a public method here, such as ToggleBoat, and the toggle at index i
 * maps to UpgradeState i+1. OnUIInit sets up both groups and shows Boat, and OnPanelOpen then
 * shows the state passed as args[0]. Boat and Crew share the scroll group, each with its own
 * breakthrough handler, while Items shows the equipment group. Breakthroughs spend coins to raise
 * the core level or gems to hire a random crew member.
 */
using System.Collections.Generic;
using System.Reflection;
using SydaTia.Game;
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class UpgradePanel : AbstractAnimPanel
	{
		/// <summary>
		/// State n uses m_Toggles[n-1]. None has no toggle and marks that no tab is shown yet.
		/// </summary>
		public enum UpgradeState
		{
			None = 0,
			Boat = 1,
			Crew = 2,
			Items = 3
		}

		#region Variable Declaration

		[SerializeField] private Button m_BtnCloseMask;
		[SerializeField] private Button m_BtnClose;

		[SerializeField] private UpgradeScrollGroup m_GroupScroll;
		[SerializeField] private UpgradeEquipGroup m_GroupEquip;

		[SerializeField] private Image m_ToggleBar;

		private UpgradeState m_UpgradingState;

		private List<MethodInfo> m_ToggleInfos;

		[SerializeField] private ToggleButton[] m_Toggles;
		#endregion

		#region Unity period

		protected override void OnUIInit()
		{
			base.OnUIInit();

			ResLoader loader = ResLoader.Allocate("UpgradePanel");

			m_GroupScroll.Init(this, loader);
			m_GroupEquip.Init(this);

			m_BtnClose.onClick.AddListener(CloseSelf);
			m_BtnCloseMask.onClick.AddListener(CloseSelf);

			// Starting from None keeps the first ShowPage call from being skipped by its
			// same-state check.
			m_UpgradingState = UpgradeState.None;

			AllocateToggles();

			ShowPage(UpgradeState.Boat);
		}

		private void AllocateToggles()
		{
			m_ToggleInfos = new List<MethodInfo>();

			for(int i = 0; i < m_Toggles.Length; ++i)
			{
				ToggleButton toggle = m_Toggles[i].GetComponent<ToggleButton>();
				// A toggle without a public method matching its name gets no click listener.
				MethodInfo _method = GetType().GetMethod(m_Toggles[i].gameObject.name);
				if(toggle != null && _method != null)
				{
					m_ToggleInfos.Add(_method);

					//Toggle callback
					UpgradeState state = (UpgradeState) (i + 1);
					m_Toggles[i].ToggleBtn.onClick.AddListener(() => ShowPage(state));
				}
			}
		}

		private void ShowPage(UpgradeState type)
		{
			if(type == m_UpgradingState)
			{
				return;
			}

			// The invoked tab method sets m_UpgradingState, so the loop below highlights the new
			// tab. For example, Crew invokes the method named after m_Toggles[1].
			MethodInfo method = GetType().GetMethod(m_Toggles[(int)type - 1].gameObject.name);
			method.Invoke(this, null);
			for(int i = m_Toggles.Length - 1; i >= 0; --i)
			{
				UpgradeState state = (UpgradeState) (i + 1);
				m_Toggles[i].SetSelect(this, state == m_UpgradingState);
			}

			// Moving the chosen toggle to the last sibling draws it above the others, and the bar
			// takes its background colour.
			m_Toggles[(int)type - 1].gameObject.transform.SetAsLastSibling();
			m_ToggleBar.color = m_Toggles[(int)type - 1].GetBgColor();
		}
		#endregion

		#region Panel lifetime

		protected override void OnOpen()
		{
			base.OnOpen();
		}

		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen();

			UpgradeState state = (UpgradeState) args[0];

			ShowPage(state);
		}

		protected override void OnClose()
		{
			base.OnClose();
		}

		protected override void BeforDestroy()
		{
			base.BeforDestroy();

			for(int i = 0; i < m_Toggles.Length; i++)
			{
				m_Toggles[i].ToggleBtn.onClick.RemoveAllListeners();
			}

			m_Toggles = null;
			m_ToggleInfos.Clear();

			m_BtnClose.onClick.RemoveAllListeners();
			m_BtnCloseMask.onClick.RemoveAllListeners();

			m_GroupEquip.Destroy();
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

		#region UI Response

		// The response of toggle button
		public void ToggleBoat()
		{
			if(m_UpgradingState == UpgradeState.Boat)
			{
				return;
			}

			m_UpgradingState = UpgradeState.Boat;
			m_GroupScroll.gameObject.SetActive(true);
			m_GroupEquip.gameObject.SetActive(false);

			m_GroupScroll.Show(m_UpgradingState, OnClickCoreBreakthrough);
		}

		public void ToggleCrew()
		{
			if(m_UpgradingState == UpgradeState.Crew)
			{
				return;
			}
			
			m_UpgradingState = UpgradeState.Crew;
			m_GroupScroll.gameObject.SetActive(true);
			m_GroupEquip.gameObject.SetActive(false);

			m_GroupScroll.Show(m_UpgradingState, OnClickCrewBreakthrough);
		}

		public void ToggleItems()
		{
			if(m_UpgradingState == UpgradeState.Items)
			{
				return;
			}

			m_UpgradingState = UpgradeState.Items;
			m_GroupScroll.gameObject.SetActive(false);
			m_GroupEquip.gameObject.SetActive(true);
		}

		private void OnClickCoreBreakthrough()
		{
			// At coreLvl 3 this requires 4 < count and charges the unlock value of GetData(5).
			if(DataClassHandler<GameData>.data.coreData.coreLvl + 1 < TDCarrierTable.count)
			{
				BigInteger price = new BigInteger(TDCarrierTable.GetData(DataClassHandler<GameData>.data.coreData.coreLvl + 2).unlock);

				// The negative amount spends coins, and the core level rises only if AddCoins
				// returns true.
				if(PlayerInfoMgr.AddCoins(-price))
				{
					DataClassHandler<GameData>.data.coreData.AddCoreLvl();

					// No callback is passed, so the breakthrough button is not set up again.
					m_GroupScroll.Show(UpgradeState.Boat);
					Debug.Log(DataClassHandler<GameData>.data.coreData.coreLvl);
				}
			}
		}

		private void OnClickCrewBreakthrough()
		{
			Debug.Log("new crew");
			
			// The hire cost is charged in gems, and a crew member is drawn only if the charge
			// succeeds.
			if(PlayerInfoMgr.AddGems(-TSingleton<CrewMgr>.S.GetCrewHireCost()))
			{
				TSingleton<CrewMgr>.S.GetRandomCrew();
			}
		}
		#endregion
	}
}
