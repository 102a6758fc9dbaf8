/*
 * Reward wheel. OnInit clones one node per reward around the wheel background. A click picks a
 * random index and spins the background with a three-second eased tween, hiding the spin button
 * until the tween completes.
 */
using System;
using DG.Tweening;
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class WheelBonusItem : BaseBonusItem
    {
        [SerializeField] private Button m_BtnWheel;
        [SerializeField] private GameObject m_WheelBg;
        [SerializeField] private WheelNode m_NodePrefeb;
        
        public int m_RewardCount = 4; 
        #region Init Methods

        public override void OnInit()
        {
            m_BtnWheel.onClick.AddListener(OnClickWheel);
            InitWheel();
        }

        public override void BeforeDestroy()
        {
            m_BtnWheel.onClick.RemoveAllListeners();
        }

        private void InitWheel()
        {
            // Integer division, so m_RewardCount must be positive; with 4 rewards the nodes sit 90
            // degrees apart, at 0, 90, 180 and 270.
            int devideAngle = 360 / m_RewardCount;
            for (int i = 0; i < m_RewardCount; i++)
            {
                GameObject temp = GameObject.Instantiate(m_NodePrefeb.gameObject, m_WheelBg.transform, false);
                temp.transform.localPosition = Vector3.zero;
                temp.transform.localScale = Vector3.one;
                temp.transform.localRotation = Quaternion.Euler(0, 0, devideAngle * i);
                temp.GetComponent<WheelNode>().SetReward(i);
            }
            // The clones are made while the prefab is active, and the prefab itself is hidden only
            // afterwards.
            m_NodePrefeb.gameObject.SetActive(false);
        }

        #endregion Init Methods

        #region UI Event Methods

        private void OnClickWheel()
        {
            m_BtnWheel.gameObject.SetActive(false);
            int randomIndex = RandomHelper.Range(0, m_RewardCount);
            int devideAngle = 360 / m_RewardCount;
            Debug.LogError(randomIndex);
            
            // 7200 degrees is twenty full turns, and subtracting the chosen node's angle cancels
            // that node's own rotation; index 2 of 4 targets 7020 degrees.
            m_WheelBg.transform.DORotate(new Vector3(0, 0, 7200 - devideAngle * randomIndex), 3, RotateMode.FastBeyond360)
                .OnComplete(WheelComplete).SetEase(Ease.InOutQuad);
            
        }

        private void WheelComplete()
        {
            m_BtnWheel.gameObject.SetActive(true);
        }
        #endregion UI Event Methods

    }
}
