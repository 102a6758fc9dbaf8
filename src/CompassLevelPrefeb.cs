/*
 * Shows one map level marker: its id once that level is reached (id at most nowLevel), otherwise
 * the text "locked".
 */
using UnityEngine;
using UnityEngine.UI;
using Qarth;

namespace SydaTia.Game
{
	public class CompassLevelPrefeb : MonoBehaviour
	{
		[SerializeField]
		private Text m_LevelText;

		private TDMap m_Data;


		void OnDestroy()
		{
			m_Data = null;
		}

		public void SetData(TDMap data)
		{
			m_Data = data;
			UpdateUI();
		}

		public void UpdateUI()
		{
			if (m_Data == null)
				return;

			// Example: with nowLevel 3, ids 1 to 3 show their numbers and id 4 shows "locked".
			if (m_Data.id <= DataClassHandler<GameData>.data.nowLevel)
			{// 已解锁
				m_LevelText.text = m_Data.id.ToString();
			}
			else
			{// 未解锁
				m_LevelText.text = "locked";
			}
		}
	}
}
