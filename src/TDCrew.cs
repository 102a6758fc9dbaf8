/*
 * Derives ready-to-use values for a crew row once its raw columns are filled. Reset turns the
 * price string into BigInteger values and the three skill strings into int lists. It also splits
 * unlock_map into an unlock level and an experience value. IsUnlock compares that unlock level
 * with the saved game level.
 */
using System;
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game
{
    [Serializable]
    public partial class TDCrew
    {
        public BigInteger[] PriceFloats { get { return m_PriceFloats; } }
        public List<int> SkillList { get { return m_SkillList; } }
        public List<int> SkillBaseList { get { return m_SkillBaseList; } }
        public List<int> SkillAddList { get { return m_SkillAddList; } }
        private BigInteger[] m_PriceFloats;


        private List<int> m_SkillList;
        private List<int> m_SkillBaseList;
        private List<int> m_SkillAddList;

        private int unlockMap;
        private int unlockExp;

        /// <summary>
        /// TDCrewTable.Parse calls this after ReadRow has filled the raw strings.
        /// </summary>
        public void Reset()
        {
            ExtractPrice();

            ExtractSkill();
            ExtractSkillBase();
            ExtractSkillAdd();

            // unlock_map must yield at least two values; for a result such as [3, 100], unlockMap
            // is 3 and unlockExp is 100.
            List<int> unlockList = Helper.String2ListInt(unlock_map, "#");
            unlockMap = unlockList[0];
            unlockExp = unlockList[1];
        }

        private void ExtractPrice()
        {
            // An empty priceParam leaves PriceFloats null, as the skill extractors below do for
            // their lists.
            if (string.IsNullOrEmpty(priceParam))
                return;

            // Each '|'-separated piece becomes one BigInteger, so "10|25" gives two entries.
            string[] floats = priceParam.Split('|');
            m_PriceFloats = new BigInteger[floats.Length];
            for (int i = 0; i < floats.Length; i++)
            {
                m_PriceFloats[i] = new BigInteger(floats[i]);
            }
        }

        private void ExtractSkill()
        {
            if (string.IsNullOrEmpty(skillId))
                return;

            m_SkillList = Helper.String2ListInt(skillId, "#");
        }
        private void ExtractSkillBase()
        {
            if (string.IsNullOrEmpty(skillBaseVal))
                return;

            m_SkillBaseList = Helper.String2ListInt(skillBaseVal, "#");
        }
        private void ExtractSkillAdd()
        {
            if (string.IsNullOrEmpty(skillAddVal))
                return;

            m_SkillAddList = Helper.String2ListInt(skillAddVal, "#");
        }

        public bool IsUnlock()
        {
            // With unlockMap 3, a nowLevel of 3 or more counts as unlocked.
            if (DataClassHandler<GameData>.data.nowLevel >= unlockMap)
                return true;
            else
                return false;
        }
    }
}
