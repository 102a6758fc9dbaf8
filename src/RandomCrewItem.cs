/*
 * Button that hires a random crew member by charging the crew hire cost in gems.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class RandomCrewItem : BaseBonusItem
    {
        [SerializeField] private UnityEngine.UI.Button m_Button;
        
        #region Init Methods

        public override void OnInit()
        {
            m_Button.onClick.AddListener(OnClickCrew);
        }

        public override void BeforeDestroy()
        {
            m_Button.onClick.RemoveAllListeners();
        }

        #endregion Init Methods

        #region UI Event Methods
        private void OnClickCrew()
        {
            
            // The cost is negated so AddGems deducts it, and a crew member is drawn only when
            // AddGems reports true.
            if (PlayerInfoMgr.AddGems(new BigInteger(-1 * TSingleton<CrewMgr>.S.GetCrewHireCost())))
            {
                TSingleton<CrewMgr>.S.GetRandomCrew();
            }
        }
        #endregion UI Event Methods
        
        
    }
}
