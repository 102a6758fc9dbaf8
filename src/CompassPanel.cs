/*
 * Shows every map level as a marker along a zig-zag path and attaches the unlock page to the
 * marker of the next level. Init wires the close button, subscribes to OnLevelUp and builds the
 * markers. Each level-up moves the unlock page and refreshes every marker. Closing plays the click
 * sound and hides with animation, and the panel closes itself once the hide completes.
 * BeforDestroy undoes the listener and the event registration.
 */
using Qarth;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class CompassPanel : AbstractAnimPanel
	{
		[SerializeField]
		private Button m_BtnMaskClose;

		[SerializeField]
		private GameObject m_LevelPrefeb;
		[SerializeField]
		private Transform m_LevelRoot;

		[SerializeField]
		private CompassUnlockPage m_UnlockPage;

		private List<CompassLevelPrefeb> m_Levels;

		protected override void OnUIInit()
		{
			base.OnUIInit();
			m_BtnMaskClose.onClick.AddListener(CloseSelf);
			TSingleton<EventSystem>.S.Register(EventID.OnLevelUp, OnLevelUp);
			InitLevel();
		}

		protected override void BeforDestroy()
		{
			base.BeforDestroy();
			m_BtnMaskClose.onClick.RemoveAllListeners();
			TSingleton<EventSystem>.S.UnRegister(EventID.OnLevelUp, OnLevelUp);
		}

		private void CloseSelf()
		{
			TMonoSingleton<AudioMgr>.S.PlaySound(SoundButton.defaultClickSound);
			HideSelfWithAnim();
		}

		protected override void OnPanelHideComplete()
		{
			base.OnPanelHideComplete();
			CloseSelfPanel();
		}

		private void InitLevel()
		{
			m_Levels = new List<CompassLevelPrefeb>();
			// Marker i shows map id i+1, so an index into m_Levels equals the map id minus one.
			for (int i = 0; i < TDMapTable.count; i++)
			{
				var obj = GameObject.Instantiate(m_LevelPrefeb, m_LevelRoot, false);
				if (i < 10)
				{
					// The first ten markers step right by 30 from x -150 (i=9 gives 120). Later
					// ones step left from 400 (i=10 gives 100). Every marker rises 150 in y.
					obj.transform.localPosition = new Vector3(-150 + i * 30, -1100 + i * 150, 0);
				}
				else
				{
					obj.transform.localPosition = new Vector3(400 - i * 30, -1100 + i * 150, 0);
				}
				obj.transform.localScale = Vector3.one;
				var level = obj.GetComponent<CompassLevelPrefeb>();
				level.SetData(TDMapTable.GetData(i + 1));
				m_Levels.Add(level);
			}

			// A direct call with key 0 places the unlock page and refreshes the labels once the
			// markers exist.
			OnLevelUp(0);
		}

		public CompassLevelPrefeb GetLevel(int level)
		{
			// The index is zero-based, so GetLevel(nowLevel) returns the marker for map id
			// nowLevel+1. An index outside 0 to count-1 throws.
			return m_Levels[level];
		}

		private void OnLevelUp(int key, params object[] param)
		{
			m_UnlockPage.SetLevel(this, DataClassHandler<GameData>.data.nowLevel + 1);
			m_Levels.ForEach((p) => p.UpdateUI());
		}
	}
}
