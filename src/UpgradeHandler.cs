/*
 * Base for upgrade row click handlers. It holds the row config given through SetConf, and its
 * OnUpgradeClick plays the click sound. CoreUpgradeHandler and CrewUpgradeHandler call that base
 * before their own purchase logic.
 */
using UnityEngine;

namespace SydaTia.Game
{
    public class UpgradeHandler 
	{
        protected TDUpgradeItem m_Conf;

        public TDUpgradeItem itemConf
        {
            get
            {
                return m_Conf;
            }
        }

        /// <summary>
        /// SetConf must run before any click, because subclasses read itemConf.keyName immediately.
        /// </summary>
        public void SetConf(TDUpgradeItem conf)
        {
            m_Conf = conf;
        }

        public virtual void OnUpgradeClick(int index)
        {
            Qarth.TMonoSingleton<Qarth.AudioMgr>.S.PlaySound(Qarth.SoundButton.defaultClickSound);
        }
    }
}
