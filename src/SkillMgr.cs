/*
 * Totals skill values per skill id. Each owned crew adds GetSkillValue for every id in its
 * SkillList into the crew map, and GetValueById sums that map with the core map, giving 0 for an
 * id in neither. On RefeshCrew the crew map is cleared and rebuilt from the current crews, so
 * values are not counted twice.
 */
using Qarth;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public class SkillMgr : TSingleton<SkillMgr>
    {
        private Dictionary<int, int> m_CrewSkillMap = new Dictionary<int, int>();
        private Dictionary<int, int> m_CoreSkillMap = new Dictionary<int, int>();

        public void Init()
        {
            ReadSkillFromCrew();
            TSingleton<EventSystem>.S.Register(EventID.RefeshCrew, RefeshCrew);
        }

        private void ReadSkillFromCrew()
        {
            var crews = TSingleton<CrewMgr>.S.GetOwnCrews();
            for (var i = 0; i < crews.Count; i++)
            {
                var skillIds = crews[i].GetData().SkillList;
                for(var j = 0; j < skillIds.Count; j++)
                {
                    // Crews sharing a skill id add up: values 3 and 4 for skill 5 give 7.
                    AddValueById(m_CrewSkillMap, skillIds[j], crews[i].GetSkillValue(skillIds[j]));
                }
            }
        }

        private void ReadSkillFromCore()
        {
 
        }
        

        public int GetValueById(int id)
        {
            var val = 0;
            int v = 0;
            // TryGetValue sets v to 0 when the id is missing, so a missing entry adds nothing to
            // the sum.
            m_CrewSkillMap.TryGetValue(id, out v);
            val += v;
            m_CoreSkillMap.TryGetValue(id, out v);
            val += v;
            return val;
        }

        public void AddValueById(Dictionary<int, int> map, int id, int value)
        {
            var val = 0;
            map.TryGetValue(id, out val);
            // A zero value keeps the total already held for the id, or 0 for a new id.
            if(value == 0)
            {
                map[id] = val;
                return;
            }
            val += value;
            map[id] = val;
        }

        private void RefeshCrew(int key, params object[] param)
        {
            m_CrewSkillMap.Clear();
            ReadSkillFromCrew();
        }
    }
}
