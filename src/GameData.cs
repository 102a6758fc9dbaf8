/*
 * Root of saved player data. Coins and gems are saved as strings and mirrored in BigInteger fields
 * that are rebuilt lazily from those strings. InitWithEmptyData fills defaults, OnDataLoadFinish
 * reattaches each sub-object to the shared dirty recorder after loading, and ResetData clears
 * their dirty state and then reinitializes.
 */
using Qarth;
using DG.Tweening;

namespace SydaTia.Game
{
	public class GameData : IDataClass
	{
		private BigInteger m_GoldCount;
		private BigInteger m_GemCount;

		public string strCoins;
		public string strGems;

		public string lastPlayTimeString;
		public string lastDailyGiftTimeString;
		public EquipData equipData;
		public CoreData coreData;
		public TaskData taskData;
		public CrewData crewData;
		public FishData fishData;

		public int nowLevel;

		public GameData()
		{
			SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
		}

		public override void InitWithEmptyData()
		{
			equipData = new EquipData ();

			// Defaults of 1000 coins and 10 gems apply only when the strings are empty, so
			// ResetData keeps the current balances.
			if (string.IsNullOrEmpty (strCoins)) {
				strCoins = "1000";
			}

			if (string.IsNullOrEmpty (strGems)) {
				strGems = "10";
			}

			// Times start at "0" so the long.Parse comparisons accept the first real time.
			lastPlayTimeString = "0";
			lastDailyGiftTimeString = "0";

			m_GoldCount = new BigInteger(strCoins);
			m_GemCount = new BigInteger(strGems);

			coreData = new CoreData ();

			taskData = new TaskData ();

			crewData = new CrewData ();

			fishData = new FishData ();

            nowLevel = 1;

            coreData.CheckCoreEffs ();
		}

		public override void OnDataLoadFinish()
		{
			coreData.SetDirtyRecorder (PlayerInfoMgr.dataDirtyRecorder);
			taskData.SetDirtyRecorder (PlayerInfoMgr.dataDirtyRecorder);
			equipData.SetDirtyRecorder (PlayerInfoMgr.dataDirtyRecorder);
			crewData.SetDirtyRecorder (PlayerInfoMgr.dataDirtyRecorder);
			fishData.SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
		}

		public void ResetData()
		{
			coreData.ResetDataDirty ();
			taskData.ResetDataDirty ();
			equipData.ResetDataDirty ();
			crewData.ResetDataDirty ();
			fishData.ResetDataDirty ();
			InitWithEmptyData ();
		}

		public BigInteger GetCoins()
		{
			if (m_GoldCount == null)
			{
				m_GoldCount = new BigInteger(strCoins);
			}
			return m_GoldCount;
		}

		public BigInteger GetGems()
		{
			if (m_GemCount == null)
			{
				m_GemCount = new BigInteger(strGems);
			}
			return m_GemCount;
		}

		public void AddGoldCount(BigInteger count)
		{
			// The total is floored at 0; for example 50 coins plus -80 gives 0. The saved string
			// is then refreshed from the new total.
			m_GoldCount = GetCoins() + count;
			if (m_GoldCount < 0)
			{
				m_GoldCount = 0;
			}
			strCoins = m_GoldCount.ToString();
			SetDataDirty ();
		}

		public void AddGemCount(BigInteger count)
		{
			m_GemCount = GetGems() + count;
			if (m_GemCount < 0)
			{
				m_GemCount = 0;
			}
			strGems = m_GemCount.ToString();
			SetDataDirty ();
		}

		public void SetLastPlayTime(string time)
		{
			// Only a strictly later time replaces the stored one, and both strings must parse as
			// long.
			if (long.Parse(time) > long.Parse(lastPlayTimeString))
			{
				lastPlayTimeString = time;
				SetDataDirty ();
			}
		}

		public void SetLastGiftTime(string time)
		{
			if (long.Parse(time) > long.Parse(lastDailyGiftTimeString))
			{
				lastDailyGiftTimeString = time;
                SetDataDirty ();
            }
		}

        public void AddLevel()
        {
            // Caps nowLevel at the map table's row count, so it stays between 1 and
            // TDMapTable.count.
            if (nowLevel >= TDMapTable.count)
            {
                return;
            }
            nowLevel++;
            EventSystem.S.Send(EventID.OnLevelUp);
        }
	}
}
