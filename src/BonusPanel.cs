/*
 * Panel holding a set of bonus entries. On UI init it wires the mask button to close and calls
 * OnInit on every entry in array order. Before destruction it removes that listener and calls
 * BeforeDestroy on each entry. Closing starts the hide animation, and the panel closes itself only
 * when that animation finishes.
 */
using Qarth;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class BonusPanel : AbstractAnimPanel
    {
        #region UI Variables

        [SerializeField] private Button m_BtnCloseMask;
        [SerializeField] private BaseBonusItem [] m_BounsItems;

        #endregion Runtime Variables

        #region Init Methods

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnCloseMask.onClick.AddListener(CloseSelf);
            for (int i = 0; i < m_BounsItems.Length; i++)
            {
                m_BounsItems[i].OnInit();
            }
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        protected override void BeforDestroy()
        {
            m_BtnCloseMask.onClick.RemoveAllListeners();
            for (int i = 0; i < m_BounsItems.Length; i++)
            {
                m_BounsItems[i].BeforeDestroy();
            }
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            // Runs after the hide animation, so the panel is not removed partway through it.
            CloseSelfPanel();
        }

        #endregion Init Methods

        #region UI Event Methods

        private void CloseSelf()
        {
            HideSelfWithAnim();
        }

        #endregion UI Event Methods
        
        
    }
}
