/*
 * Task progress view: OnOpen stores a TaskRecorder, fills the title and description from
 * TDQuestTable, and listens for OnTaskEventTrigger to redraw progress. OnClose removes those
 * listeners again.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class MotivationTaskGroup : MonoBehaviour
    {
        public Text txtName;
        public Text txtDesc;
        public Text txtClaim;
        public Slider sldExp;
        public Text txtExp;
        public Button btnClaim;

        TaskRecorder m_Holder;

        public void OnOpen(TaskRecorder tr)
        {
            m_Holder = tr;
            TSingleton<EventSystem>.S.Register(EventID.OnTaskEventTrigger, OnTaskEventTrigger);
            btnClaim.onClick.AddListener(OnTaskClaim);
            SetTaskInfo();
        }

        public void OnClose()
        {
            btnClaim.onClick.RemoveListener(OnTaskClaim);
            TSingleton<EventSystem>.S.UnRegister(EventID.OnTaskEventTrigger, OnTaskEventTrigger);
            m_Holder = null;
        }

        void OnTaskEventTrigger ( int key, params object[] param )
        {
            if (m_Holder != null)
            {
                txtExp.text = string.Format ("{0}/{1}", m_Holder.current, m_Holder.goal);
                sldExp.value = m_Holder.CheckComplete ();

                // The claim button is enabled only when the slider value, after it has been set
                // from CheckComplete, is at least 1.
                btnClaim.interactable = sldExp.value >= 1f;
            }
        }

        void SetTaskInfo()
        {
            TDQuest data = TDQuestTable.GetData(m_Holder.id);
            txtName.text = data.title;
            txtDesc.text = data.desc;

            // Calling the handler directly with key 0 draws the current progress at once, without
            // waiting for the next task event.
            OnTaskEventTrigger(0);
        }

        public void OnTaskClaim()
        {
            if(m_Holder != null)
            {
                // Granting the reward and any checks around it are left to
                // TaskMgr.CheckTaskReward.
                TSingleton<TaskMgr>.S.CheckTaskReward(m_Holder);
            }
        }

    }
}
