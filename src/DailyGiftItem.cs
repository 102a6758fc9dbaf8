/*
 * Daily gift entry. A repeating one-second timer recomputes how long remains until 24 hours after
 * the last saved gift time. It shows a countdown with the button disabled, or FREE with the button
 * enabled. A click saves the current stamp and adds two gems. The timer started in OnInit must be
 * cancelled in BeforeDestroy.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class DailyGiftItem : BaseBonusItem
    {
        [SerializeField] private UnityEngine.UI.Button m_DailyButton;
        
        [SerializeField] private Text m_LastTimeText;

        private int m_TimeUpdateTimer;
        #region Init Methods

        public override void OnInit()
        {
            m_DailyButton.onClick.AddListener(OnClickDaily);
            
            m_TimeUpdateTimer = TMonoSingleton<Timer>.S.Post2Really(TimeUpdate, 1f, -1);
        }

        public override void BeforeDestroy()
        {
            m_DailyButton.onClick.RemoveAllListeners();
            TMonoSingleton<Timer>.S.Cancel(m_TimeUpdateTimer);
        }

        #endregion Init Methods

        #region UI Event Methods
        private void OnClickDaily()
        {
            // Disabled at once so a second click cannot land before the next tick re-checks the
            // time.
            m_DailyButton.interactable = false;
            DataClassHandler<GameData>.data.SetLastGiftTime(GameExtensions.GetTimeStamp());
            PlayerInfoMgr.AddGems(new BigInteger(2));

        }

        private void UpdateTime()
        {
            long c_NowTime = long.Parse(GameExtensions.GetTimeStamp());
            // Stamps are treated as milliseconds, since 86400000 is 24 hours and dividing by 1000
            // gives seconds; a gift taken at 5000000 becomes free again at 91400000.
            long c_EndTime = long.Parse(DataClassHandler<GameData>.data.lastDailyGiftTimeString) + 86400000L;
            long c_Remain = c_EndTime - c_NowTime;
            c_Remain = c_Remain / 1000L;
            if (c_Remain > 0)
            {
                m_LastTimeText.text = DateFormatHelper.FormatRemainTime(c_Remain);
                m_DailyButton.interactable = false;
            }
            else
            {
                m_LastTimeText.text = "FREE";
                m_DailyButton.interactable = true;
            }
                
        }

        private void TimeUpdate(int t)
        {
            UpdateTime();
        }
        #endregion UI Event Methods
        
        
    }
}
