/*
 * Base for task handlers that link one saved TaskRecorder to one EventSystem event. Subclasses set
 * m_EventId in their RegisterEvent override before calling the base. RegisterHandler stores the
 * record, reloads progress from game state only when the quest row has needNew 0, then subscribes;
 * each trigger rebroadcasts the record as OnTaskEventTrigger.
 */
using Qarth;

namespace SydaTia.Game
{
    public class TaskHandler : BasicHandler
    {
        protected TaskRecorder m_Data;
        protected EventID m_EventId;

        public EventID EventId
        {
            get { return m_EventId; }
        }

        protected virtual void RegisterEvent()
        {
            TSingleton<EventSystem>.S.Register(m_EventId, OnEventTrigger);
        }

        protected virtual void UnRegisterEvent()
        {
            TSingleton<EventSystem>.S.UnRegister(m_EventId, OnEventTrigger);
        }

        protected virtual void LoadCurrentNum()
        {

        }

        protected virtual void OnEventTrigger(int key, params object[] param)
        {
            TSingleton<EventSystem>.S.Send(EventID.OnTaskEventTrigger, m_Data);
        }

        public void RegisterHandler(TaskRecorder data)
        {
            m_Data = data;
            var quest = TDQuestTable.GetData(m_Data.id);
            if(quest != null && quest.needNew == 0)
            {
                LoadCurrentNum();

            }
            RegisterEvent();
        }

        public void UnRegisterHandler()
        {
            UnRegisterEvent();
        }
    }

}
