/*
 * Shows the fish archive as a tabbed list. Each child of the toggle group is wired, by its object
 * name, to a public method of this panel, and turning a toggle on loads the fish of one rarity
 * into the list view. Opening the panel switches on the first toggle, which fills the list. The
 * list view then calls OnCellRenderer for each index, which hands the matching fish to an
 * ArchiveItem. The close buttons play a click sound and start the hide animation, and the panel
 * closes itself once that animation ends.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Qarth;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class ArchivePanel : AbstractAnimPanel
    {
        #region UI Variables

        [SerializeField] private Button m_CloseButton;
        [SerializeField] private Button m_MaskCloseButton;

        [SerializeField] private ToggleGroup m_ToggleGroup;
        private List<Toggle> m_Toggles;
        private List<MemberInfo> m_ToggleInfos;
        /// <summary>
        /// Page currently shown; each Toggle method skips reloading when it already matches.
        /// </summary>
        private ArchiveType m_ShowType;

        [SerializeField] private Qarth.IUListView m_ListView;
        private List<TDFish> m_Monsters;

        #endregion Runtime Variables
        public enum ArchiveType
        {
            None,
            Common,
            Rare,
            Epic
        }

        #region Init Methods

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_CloseButton.onClick.AddListener(CloseSelf);
            m_MaskCloseButton.onClick.AddListener(CloseSelf);
            
            // None matches none of the three pages, so whichever toggle is switched on first loads
            // its list.
            m_ShowType = ArchiveType.None;
            InitToggles();

            // 监听回调处理
            m_ListView.SetCellRenderer(OnCellRenderer);
        }

        protected override void OnOpen()
        {
            base.OnOpen();
            // Needs at least one wired toggle; turning it on fires its listener and loads that
            // page.
            m_Toggles[0].isOn = true;
            Debug.LogError(DataClassHandler<GameData>.data.fishData.CalcTotalStar());

        }

        protected override void BeforDestroy()
        {
            base.BeforDestroy();
            m_CloseButton.onClick.RemoveAllListeners();
            m_MaskCloseButton.onClick.RemoveAllListeners();
            
            m_Toggles.ForEach(p => { p.onValueChanged.RemoveAllListeners(); });
            m_Toggles.Clear();
            m_ToggleInfos.Clear();
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }

        #endregion Init Methods

        #region UI Event Methods
        private void CloseSelf()
        {
            TMonoSingleton<AudioMgr>.S.PlaySound(Qarth.SoundButton.defaultClickSound);
            HideSelfWithAnim();
        }
        #endregion UI Event Methods

        #region Other  Methods

        private void InitToggles()
        {
            m_Toggles = new List<Toggle>();
            m_ToggleInfos = new List<MemberInfo>();
            Type type = GetType();
            List<Transform> trsList = m_ToggleGroup.transform.GetChildTrsList();
            trsList.ForEach(p => {
                Toggle toggle = p.GetComponent<Toggle>();
                // GetMethod finds a public method whose name equals the child's name, so a child
                // named ToggleCommon binds to ToggleCommon; children without a Toggle or without
                // such a method are skipped.
                MethodInfo info = type.GetMethod(p.name);
                if(toggle != null && info != null)
                {
                    m_Toggles.Add(toggle);
                    m_ToggleInfos.Add(info);
                    toggle.onValueChanged.AddListener(isOn => {
                        if (isOn)
                        {
                            // Only the toggle being switched on runs its method; the toggle
                            // switched off in the same group is ignored.
                            info.Invoke(this, null);
                        }
                    });
                }
            });
        }

        public void ToggleCommon()
        {
            if (m_ShowType == ArchiveType.Common)
            {
                return;
            }            
            m_ShowType = ArchiveType.Common;
            ShowPage(m_ShowType);
        }

        public void ToggleRare()
        {
            if (m_ShowType == ArchiveType.Rare)
            {
                return;
            }
            m_ShowType = ArchiveType.Rare;
            ShowPage(m_ShowType);
        }

        public void ToggleEpic()
        {
            if (m_ShowType == ArchiveType.Epic)
            {
                return;
            }
            m_ShowType = ArchiveType.Epic;
            ShowPage(m_ShowType);
        }


        private void ShowPage(ArchiveType type)
        {
            m_Monsters = TDFishTable.GetListByType(type);
            // Only the count goes to the list view; the rows stay in m_Monsters for OnCellRenderer
            // to index.
            m_ListView.SetDataCount(m_Monsters.Count);
        }

        private void OnCellRenderer(Transform root, int index)
        {
            root.GetComponent<ArchiveItem>().SetData(this, m_Monsters[index]);
        }

        #endregion Other Methods
    }
}
