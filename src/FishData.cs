/*
 * Saved fish catalog: m_Fishs lists every caught fish, and an id-keyed map is built from it on the
 * first FishMap call. A fish counts as unlocked once it has an entry. CalcTotalStar adds up each
 * entry's fishStar from the fish table, and FishInfo holds one fish's id and catch count.
 */
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game
{
	public class FishData : DataDirtyHandler
	{
		public List<FishInfo> m_Fishs;
        Dictionary<int, FishInfo> fishMap;

        public FishData()
		{
		}

		public List<FishInfo> Fishs()
		{
			if (m_Fishs == null) {
				m_Fishs = new List<FishInfo>();
			}
            return m_Fishs;
        }

		public Dictionary<int, FishInfo> FishMap()
		{
			if (fishMap == null) {
				fishMap = new Dictionary<int, FishInfo>();
				if (m_Fishs == null) {
					m_Fishs = new List<FishInfo>();
				} else {
					// A duplicate id in the loaded list makes Add throw.
					for (int i = 0; i < m_Fishs.Count; i++) {
						fishMap.Add (m_Fishs[i].id, m_Fishs[i]);
					}
				}
			}
			return fishMap;
		}

		public bool IsFishUnlockById(int id)
		{
			FishInfo fishInfo = null;
			FishMap ().TryGetValue (id, out fishInfo);
			if (fishInfo != null) {
				return true;
			}

			return false;
		}

		public void CatchFish(int id)
		{
			FishInfo fishInfo = null;
			FishMap ().TryGetValue (id, out fishInfo);
			if (fishInfo != null) {
				fishInfo.AddCatch ();
			} else {
				fishInfo = new FishInfo ();
				fishInfo.id = id;
				fishInfo.AddCatch ();
				m_Fishs.Add (fishInfo);
				fishMap.Add (fishInfo.id, fishInfo);
                EventSystem.S.Send (EventID.OnCatchNewFish);
			}
			// Both the fish and the catalog are marked dirty on every catch, new or repeat.
			fishInfo.SetDataDirty ();
			SetDataDirty ();
		}

		public int CalcTotalStar()
		{
			int score = 0;
			foreach (var item in Fishs ()) {
				score += TDFishTable.GetData (item.id).fishStar;
			}
			return score;
		}
	}

	public class FishInfo : DataDirtyHandler{
		public int id;
		public int catchnum;

		public FishInfo()
		{
		}

		public bool CheckUnlock()
		{
			return (catchnum != 0);
		}

		public void AddCatch(int i = 1)
		{
			catchnum += i;
			SetDataDirty ();
		}
	}
}
