/*
 * Tracks core upgrades: at registration when allowed, progress is set to the saved core level, and
 * each OnCoreLvlAdd event then adds its first argument, with a missing or non-numeric one adding
 * 0.
 */
using Qarth;

namespace SydaTia.Game
{
    public class TaskHandler_CheckUpgrade : TaskHandler
    {
        protected override void RegisterEvent()
        {
            m_EventId = EventID.OnCoreLvlAdd;
            base.RegisterEvent();
        }

        protected override void LoadCurrentNum()
        {
            m_Data.current = DataClassHandler<GameData>.data.coreData.coreLvl;
        }

        protected override void OnEventTrigger(int key, params object[] param)
        {
            var v = 0;
            if (param != null && param.Length > 0)
            {
                int.TryParse(param[0].ToString(), out v);
            }
            m_Data.AddCurrent(v);
            base.OnEventTrigger(key, param);
        }
    }
}
