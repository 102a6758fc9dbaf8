/*
 * Shows one crew entry as a clickable icon: SetData stores the CrewInfo and sets its icon sprite,
 * and a click opens the crew panel with that same stored info.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;
using SydaTia.Game;

namespace SydaTia.Game
{
    public class GamingCrewItemBase : MonoBehaviour
    {
        [SerializeField] Button button;
        [SerializeField] Image iconImage;

        CrewInfo info;

        void Start()
        {
            button.onClick.AddListener(OnClickBg);
        }

        void OnDestroy()
        {
            button.onClick.RemoveAllListeners();
        }

        void OnClickBg()
        {
            // Clicks that come before SetData has run do nothing, because no info is stored yet.
            if(info != null)
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.CrewPanel, info);
        }

        public void SetData(CrewInfo info)
        {
            this.info = info;
            UpdateUI(info);
        }

        void UpdateUI(CrewInfo info)
        {
            // The icon is looked up through the gaming panel, as GamingInfoItemBase does.
            var panel = TMonoSingleton<UIMgr>.S.FindPanel(UIID.GamingPanel);
            if (panel != null)
            {
                // If the gaming panel is not found, the previous sprite stays in place.
                iconImage.sprite = panel.FindSprite(info.GetData().crewIcon, true);
            }
        }
    }
}
