/*
 * Sets up one clickable info item: SetItem replaces any earlier click handler with the given
 * callback and loads the icon sprite when the gaming panel exists and an icon name is given.
 */
using SydaTia.Game;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
    #region GamingInfoItem
    public class GamingInfoItemBase : MonoBehaviour
    {
        public Button btnClick;
        public Image imgIcon;
        public Text txtProgress;

        public void SetItem(string icon, UnityAction callback)
        {
            // Clearing first means that repeated SetItem calls leave only the newest callback
            // attached.
            btnClick.onClick.RemoveAllListeners();
            btnClick.onClick.AddListener(callback);
            var panel = TMonoSingleton<UIMgr>.S.FindPanel(UIID.GamingPanel);
            if (panel != null && !string.IsNullOrEmpty(icon))
            {
                imgIcon.sprite = panel.FindSprite(icon, true);
            }
        }

        void OnDestroy()
        {
            if (btnClick != null)
            {
                btnClick.onClick.RemoveAllListeners();
            }
        }
    }
    #endregion
}
