/*
 * Shows the crews the player owns in the game view. Init adds one item per owned crew under
 * m_Root, and each OnGetCrew event adds one more for the new crew. The crew button opens the
 * upgrade panel on its Crew tab. Init must run before use, and BeforeDestroy removes the event
 * registration.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Qarth;

namespace SydaTia
{
    namespace Game
    {
        public class GamingCrewGroup : MonoBehaviour
        {
            [SerializeField]
            private Transform m_Root;
            [SerializeField]
            private Button m_CrewBtn;
            [SerializeField]
            private GameObject CrewPrefeb;

            List<GamingCrewItemBase> m_CrewItems = new List<GamingCrewItemBase>();
            public void Init()
            {
                m_CrewBtn.onClick.AddListener(OnClickCrew);
                OnRefeshCrew();
                // Registration comes after the initial build, so crews owned at Init are added
                // once from the list, and later ones are added by the event.
                TSingleton<EventSystem>.S.Register(EventID.OnGetCrew, RefeshCrew);
            }

            public void BeforeDestroy()
            {
                TSingleton<EventSystem>.S.UnRegister(EventID.OnGetCrew, RefeshCrew);
            }
            private void OnClickCrew()
            {
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.UpgradePanel, UpgradePanel.UpgradeState.Crew);
            }

            void RefeshCrew(int key, params object[] param)
            {
                // The event must carry the CrewInfo as its first argument, or the cast throws.
                CrewInfo info = (CrewInfo)param[0];
                AddCrewGo(info);
            }

            void OnRefeshCrew()
            {
                List<CrewInfo> crews = TSingleton<CrewMgr>.S.GetOwnCrews();
                for(int i = 0; i < crews.Count; i++)
                {
                    AddCrewGo(crews[i]);
                }
            }
                
            private void AddCrewGo(CrewInfo info)
            {
                GameObject go = GameObject.Instantiate(CrewPrefeb, m_Root, false);
                GamingCrewItemBase item = go.GetComponent<GamingCrewItemBase>();
                // Each spawned item gets its crew through SetData right after being created from
                // the prefab.
                item.SetData(info);
            }
        }
    }
}
