/*
 * Tracks crew ownership: at registration when allowed, and again on every OnGetCrew event,
 * progress is overwritten with the current count rather than incremented.
 */
using Qarth;

namespace SydaTia.Game
{
    public class TaskHandler_CheckCrew : TaskHandler
    {
        protected override void RegisterEvent()
        {
            m_EventId = EventID.OnGetCrew;
            base.RegisterEvent();
        }

        protected override void LoadCurrentNum()
        {
            // Progress is the number of crew members owned.
            m_Data.current = TSingleton<CrewMgr>.S.GetOwnCrews().Count;
        }

        protected override void OnEventTrigger(int key, params object[] param)
        {
            LoadCurrentNum();
            base.OnEventTrigger(key, param);
        }
    }
}
