/*
 * Red dot indicator that shows or hides its image by calling a supplied checker. StartChecker
 * evaluates it at once and again whenever either of two events fires, and destroying the component
 * unregisters both events.
 */
using UnityEngine;
using System;
using Qarth;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class RedPoint : MonoBehaviour
    {
        [SerializeField] Image m_RedPoint;
        int m_EnableEventID;
        int m_DisableEventID;

        RedPointChecker m_Checker;
        public delegate bool RedPointChecker();

        public void StartChecker<T>(T enableEvent, T disableEvent, RedPointChecker checker) where T : IConvertible
        {
            // Unregistering the previous pair first lets StartChecker be called again with new
            // events without leaving old handlers attached.
            UnRegisterEvent();
            if (m_RedPoint == null)
            {
                m_RedPoint = GetComponent<Image>();
            }

            // The event ids come from converting the given values to int. UnRegisterEvent skips
            // any id of 0 or less.
            m_EnableEventID = enableEvent.ToInt32(null);
            m_DisableEventID = disableEvent.ToInt32(null);
            m_Checker = checker;
            UpdateUI();
            TSingleton<EventSystem>.S.Register(m_EnableEventID, OnEventCallback);
            TSingleton<EventSystem>.S.Register(m_DisableEventID, OnEventCallback);
        }

        protected void OnDestroy()
        {
            UnRegisterEvent();
        }

        void UnRegisterEvent()
        {
            if (m_EnableEventID > 0)
            {
                TSingleton<EventSystem>.S.UnRegister(m_EnableEventID, OnEventCallback);
            }
            if (m_DisableEventID > 0)
            {
                TSingleton<EventSystem>.S.UnRegister(m_DisableEventID, OnEventCallback);
            }
        }

        void UpdateUI()
        {
            if (m_Checker == null)
            {
                // With no checker, the dot stays hidden.
                m_RedPoint.gameObject.SetActive(false);
                return;
            }

            m_RedPoint.gameObject.SetActive(m_Checker());
        }

        void OnEventCallback(int key, params object[] args)
        {
            // Both events run this same callback, so the checker alone decides visibility.
            UpdateUI();
        }
    }
}
