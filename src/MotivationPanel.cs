/*
 * Reward popup with two content groups: OnPanelOpen picks the task group when given a
 * TaskRecorder, or the coin box group when given a box type and a GameObject, and shows only that
 * group. Every close button hides the panel with its animation, and the end of the hide closes it.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class MotivationPanel : AbstractAnimPanel
    {
        public enum MotivationTypeEnum
        {
            Task,
            Coins,
            Item,
        }

        [SerializeField] Button m_BtnCloseMask;
        [SerializeField] Button m_BtnClose;
        [SerializeField] Button m_BtnClaim;

        [SerializeField] Image m_Icon;
        [SerializeField] Text m_TxtType;

        [SerializeField] MotivationTaskGroup m_GroupSlider;
        [SerializeField] MotivationBoxGroup m_GroupVal;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(CloseSelf);
            m_BtnCloseMask.onClick.AddListener(CloseSelf);
            m_BtnClaim.onClick.AddListener(CloseSelf);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            if (args != null && args.Length > 0)
            {
                // A TaskRecorder as the first argument takes priority. Otherwise a second argument
                // is required, and the first argument's string form is read as a BoxTypeEnum name.
                // With a single argument that is not a TaskRecorder, neither group is set up.
                if(args[0] is TaskRecorder)
                {
                    SetGroupType(MotivationTypeEnum.Task);
                    var tr = args[0] as TaskRecorder;
                    m_GroupSlider.OnOpen(tr);
                }
                else if(args.Length > 1)
                {
                    SetGroupType(MotivationTypeEnum.Coins);
                    m_GroupVal.OnOpen(args[0].ToString().GetStringEnum<BoxTypeEnum>(), args[1] as GameObject);
                }
            }
        }

        protected override void OnClose()
        {
            base.OnClose();
            m_GroupSlider.OnClose();
            // Both groups are closed whichever one was opened. Their OnClose calls remove their
            // listeners and clear their stored references.
            m_GroupVal.OnClose();
        }
        protected override void BeforDestroy()
        {
            base.BeforDestroy();
            m_BtnClose.onClick.RemoveAllListeners();
            m_BtnCloseMask.onClick.RemoveAllListeners();
            m_BtnClaim.onClick.RemoveAllListeners();
        }

        #region ButtonEvent
        void CloseSelf()
        {
            TMonoSingleton<AudioMgr>.S.PlaySound(SoundButton.defaultClickSound);
            HideSelfWithAnim();
        }
        #endregion

        void SetGroupType(MotivationTypeEnum type)
        {
            // The header text is the enum name itself, such as Task or Coins.
            m_TxtType.text = type.ToString();

            m_GroupSlider.gameObject.SetActive(type == MotivationTypeEnum.Task);
            m_GroupVal.gameObject.SetActive(type == MotivationTypeEnum.Coins);
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }
    }
}
