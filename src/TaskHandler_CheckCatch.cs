/*
 * Counts catches: each OnCatch event adds its first argument, read through its string form, to the
 * task's progress, so FishMgr's value of 1 adds one per fish, and a missing or non-numeric
 * argument adds 0.
 */
using Qarth;

namespace SydaTia.Game
{
    public class TaskHandler_CheckCatch : TaskHandler
    {
        protected override void RegisterEvent()
        {
            m_EventId = EventID.OnCatch;
            base.RegisterEvent();
        }

        protected override void LoadCurrentNum()
        {
        }

        protected override void OnEventTrigger(int key, params object[] param)
        {
            var v = 0;
            if(param != null && param.Length > 0)
            {
                int.TryParse(param[0].ToString(), out v);
            }
            m_Data.AddCurrent(v);
            base.OnEventTrigger(key, param);
        }
    }
}
