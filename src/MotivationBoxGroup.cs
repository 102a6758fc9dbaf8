/*
 * Coin box reward view: OnOpen ties the claim button to a box object, and claiming grants coins
 * and then sends OnBoxRemove with that object.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class MotivationBoxGroup : MonoBehaviour
    {
        public Text txtName;
        public Text txtVal;
        public Button btnClaim;

        BoxTypeEnum m_Type;
        GameObject m_BoxObj;

        public void OnOpen(BoxTypeEnum type, GameObject obj)
        {
            m_BoxObj = obj;
            m_Type = type;
            // OnClose removes this listener. OnOpen must be paired with OnClose, or repeated opens
            // attach the listener more than once.
            btnClaim.onClick.AddListener(OnBoxClaim);
            btnClaim.interactable = true;
            SetValInfo();
        }

        public void OnClose()
        {
            btnClaim.onClick.RemoveListener(OnBoxClaim);
            m_BoxObj = null;
        }

        void SetValInfo()
        {
            txtName.text = "Big Piles of Free Cash!";
            // The reward is 500 times (coreLvl + 1); for example, coreLvl 2 shows $1500.
            // OnBoxClaim grants coins with the same formula.
            txtVal.text = string.Format("${0}", 500 * (DataClassHandler<GameData>.data.coreData.coreLvl + 1));
        }

        public void OnBoxClaim()
        {
            btnClaim.interactable = false;
            PlayerInfoMgr.AddCoins(500 * (DataClassHandler<GameData>.data.coreData.coreLvl + 1));
            if(m_BoxObj != null)
            {
                TSingleton<EventSystem>.S.Send(EventID.OnBoxRemove, m_BoxObj);
            }
        }

    }
}
