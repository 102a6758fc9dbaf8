/*
 * Offline reward popup: OnPanelOpen reads the elapsed value from its first argument and shows it
 * along with a coin reward. The two buttons grant that reward once or doubled and then hide the
 * panel, which closes itself when the hide ends.
 */
using UnityEngine;
using UnityEngine.UI;
using Qarth;

namespace SydaTia.Game
{
    public class OfflinePanel : AbstractAnimPanel
    {
        [SerializeField] Text m_RewardText;
        [SerializeField] Button m_GetReward;

        [SerializeField] Text m_TimeText;

        [SerializeField] Button m_DoubleReward;

        BigInteger m_RewardNum;
        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_GetReward.onClick.AddListener(OnClickGet);
            m_DoubleReward.onClick.AddListener(OnClickDouble);
        }

        protected override void OnOpen()
        {
            base.OnOpen();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen();
            // args[0] must be a boxed int, or the cast throws. The reward is 100 coins per unit;
            // for example, 90 gives 9000 coins and a shown time of 1.5.
            int passTime = (int)args[0];
            m_RewardNum = passTime * 100;
            // The float division keeps the fraction, and the N1 format shows it with one decimal
            // place.
            float time = (float)passTime / 60;
            m_TimeText.text = string.Format("You were away for over <color=#ff0000ff>{0:N1} / {1} h</color>", time, 2.2f);
            m_RewardText.text = string.Format("{0}", BigIntToShortHelper.BigToShortString(m_RewardNum, BigIntToShortHelper.ShortType.Oneline));
        }
        
        protected override void BeforDestroy()
        {
            base.BeforDestroy();
            m_GetReward.onClick.RemoveAllListeners();
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }

        void OnClickClose()
        {
            TMonoSingleton<AudioMgr>.S.PlaySound(SoundButton.defaultClickSound);
            HideSelfWithAnim();
        }

        void GetReward(BigInteger num)
        {
            PlayerInfoMgr.AddCoins(num);
        }

        void OnClickGet()
        {
            GetReward(m_RewardNum);
            OnClickClose();
        }

        void OnClickDouble()
        {
            // Doubling uses the stored reward, so 9000 becomes 18000.
            GetReward(m_RewardNum * 2);
            OnClickClose();
        }
    }
}
