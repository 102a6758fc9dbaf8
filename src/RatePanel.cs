/*
 * Rating prompt: opening records the prompt with SocialMgr and opens a mask panel that it depends
 * on. OK opens the store rating page and closes the panel, while Cancel or the back key just
 * closes it.
 */
using UnityEngine.UI;
using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
    public class RatePanel : AbstractPanel
    {
        [SerializeField] Button m_OKButton;
        [SerializeField] Button m_CancelButton;

        [SerializeField] Image m_OkIcon;

        protected override void OnUIInit()
        {
            m_OKButton.onClick.AddListener(OnClickOKButton);
            m_CancelButton.onClick.AddListener(OnClickCancelButton);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            TSingleton<SocialMgr>.S.RecordOpenRatePanel();
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
        }

        public override BackKeyCodeResult OnBackKeyDown()
        {
            CloseSelfPanel();
            // Closing here and returning PROCESS_AND_BLOCK gives the back key the same effect as
            // Cancel.
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }

        void OnClickOKButton()
        {
            TSingleton<SocialMgr>.S.OpenMarketRatePage();

            CloseSelfPanel();
        }

        void OnClickCancelButton()
        {
            CloseSelfPanel();
        }
    }
}
