/*
 * Binds the saved crew roster to the crew table and adds new members, either by id or at random
 * among ids not yet owned. The save is marked dirty after each addition. It also prices the next
 * hire from how many crew are owned.
 */
using System;
using System.Collections.Generic;
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
    public class CrewMgr : TSingleton<CrewMgr>
    {
        private CrewData m_Data;

        public void Init()
        {
            m_Data = DataClassHandler<GameData>.data.crewData;
            foreach (var crewInfo in m_Data.Crews())
            {
                crewInfo.BindData(TDCrewTable.GetData(crewInfo.id));
            }
        }

        public CrewInfo GetCrewInfoById(int id)
        {
            CrewInfo info ;
            // Returns null when the id is not owned.
            m_Data.CrewMap().TryGetValue(id, out info);
            return info;
        }

        public List<CrewInfo> GetOwnCrews()
        {
            return m_Data.Crews();
        }

        public void GetRandomCrew()
        {
            // Once the roster holds as many entries as the table, no id is left to draw, so it
            // logs and stops.
            if(m_Data.CrewMap().Count>=TDCrewTable.count)
            {
                Log.w("Crew Max");
                return;
            }
            int randomId = RandomHelper.Range(1, TDCrewTable.count+1);
            // Keeps drawing until an id that is not owned comes up.
            while (IsCrewExist(randomId))
            {
                randomId = RandomHelper.Range(1, TDCrewTable.count + 1);
            }
            GetCrewById(randomId);
        }

        public void GetCrewById(int id)
        {
            m_Data.AddCrewById(id);
            m_Data.SetDataDirty();
        }

        public bool IsCrewExist(int id)
        {
            CrewInfo info;
            m_Data.CrewMap().TryGetValue(id, out info);
            if (info != null)
            {
                return true;
            }
            return false;
        }

        public int GetCrewHireCost()
        {
            int num = TSingleton<CrewMgr>.S.GetOwnCrews().Count;
            int baseCost = TDConstTable.QueryInt(ConstType.CREW_UNLOCK_BASE, 0);
            var addCostStr =
                TDConstTable.QueryString(ConstType.CREW_UNLOCK_ADD, string.Empty);
            var addCostList = addCostStr.String2ListInt("|");
            // The cost is a·num^b + c·num + base, with a, b and c read in order from the
            // '|'-separated constant, which must hold at least three numbers. For example, with
            // 10|2|5, a base of 100 and 2 crew: 10·4 + 5·2 + 100 = 150.
            return (int)(addCostList[0] * Mathf.Pow(num, addCostList[1]) + addCostList[2] * num + baseCost);
        }
    }
}
