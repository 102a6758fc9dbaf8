/*
 * Unlock button and price shown above the next level's marker. CompassPanel calls SetLevel to
 * position it and choose the map data. A click spends that map's unlock cost in coins and, only
 * when the spend succeeds, switches level and closes the compass panel.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class CompassUnlockPage : MonoBehaviour
	{
		[SerializeField]
		private Text m_PriceText;
		[SerializeField]
		private Button m_BtnUnlock;

		private TDMap m_Data;
		private CompassPanel m_Panel;
		void Start()
		{
			m_BtnUnlock.onClick.AddListener(OnClickUnlock);
		}
		void OnDestroy()
		{
			m_BtnUnlock.onClick.RemoveAllListeners();
		}

		private void OnClickUnlock()
		{
			if (m_Data == null)
				return;

			// AddCoins with a negative amount reports whether the deduction went through, and a
			// false result leaves everything unchanged.
			if(PlayerInfoMgr.AddCoins(-(new BigInteger(m_Data.unlock))))
            {
                TSingleton<LevelMgr>.S.SwitchLevel();
                TMonoSingleton<UIMgr>.S.ClosePanelAsUIID<UIID>(UIID.CompassPanel);
            }
			
		}

		public void SetLevel(CompassPanel panel, int level)
		{
			// A level past the end of the table hides the page, which happens once the last map is
			// reached.
			if (level > TDMapTable.count)
			{
				gameObject.SetActive(false);
			}
			else
			{
				gameObject.SetActive(true);
				// The marker at index nowLevel holds map id nowLevel+1, which is the level passed
				// in by CompassPanel, so the page sits on the level it unlocks.
				transform.SetParent(panel.GetLevel(DataClassHandler<GameData>.data.nowLevel).transform);
				transform.localPosition = new Vector3(0, 50, 0);
				transform.localScale = Vector3.one;
				m_Data = TDMapTable.GetData(level);
				m_PriceText.text = m_Data.unlock.ToString();
			}
		}
	}
}
