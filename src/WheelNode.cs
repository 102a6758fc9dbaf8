/*
 * Wheel slot that shows the reward index it was given as its label text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class WheelNode : MonoBehaviour
    {
        [SerializeField] private Text m_IdText;

        public void SetReward(int index)
        {
            m_IdText.text = index.ToString();
        }
        
        #region Init Methods

        #endregion Init Methods

        #region UI Event Methods

        #endregion UI Event Methods
    }
}
