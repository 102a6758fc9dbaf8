/*
 * Renders one equipment cell, used both in the list of unequipped items and in the
 * current-equipment slots. SetData stores the item, the owning UpgradeEquipGroup and the panel
 * used for sprite lookup, then draws the cell. A null item shows only a dark background and cannot
 * be clicked, while a level 0 item gets _Grey set on a dark background. A click either equips the
 * group's selected item into this slot when the group is in choose mode, or opens EquipPanel for
 * this item.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class EquipItemPrefeb : IUListItemView
    {
        #region Variable Declaration

        [SerializeField] private Text m_LevelText;
        [SerializeField] private Image m_Icon;
        [SerializeField] private Text m_PieceText;
        [SerializeField] private Image m_BgImage;
        [SerializeField] private Text m_NameText;

        [SerializeField] private Button m_ClickButton;

        private EquipInfo m_Info;

        private UpgradeEquipGroup m_EquipGroup;

        private AbstractPanel m_Panel;
        #endregion

        #region Unity period

        private void Awake()
        {
            m_ClickButton.onClick.AddListener(OnClickBg);
        }

        private void OnDestroy()
        {
            m_ClickButton.onClick.RemoveAllListeners();
        }

        #endregion

        #region Public

        public void SetData(EquipInfo info, UpgradeEquipGroup equip, AbstractPanel panel)
        {
            // A fresh material is made on each call, so the _Grey value set on it affects only
            // this icon.
            Material mat = new Material(ShaderFinder.FindShader("Custom/Grey"));

            m_Icon.material = mat;
            m_Panel = panel;
            m_Info = info;
            m_EquipGroup = equip;
            UpdateUI(m_Info);
        }

        private void UpdateUI(EquipInfo info)
        {
            m_Icon.gameObject.SetActive(info != null);

            // The name, piece and level texts follow the icon, which is active only when there is
            // an item.
            m_NameText.gameObject.SetActive(m_Icon.gameObject.activeSelf);
            m_PieceText.gameObject.SetActive(m_Icon.gameObject.activeSelf);
            m_LevelText.gameObject.SetActive(m_Icon.gameObject.activeSelf);
            m_ClickButton.interactable = info != null;

            if(info == null)
            {
                m_BgImage.sprite = m_Panel.FindSprite("ui-upgrade-itmes-dark");
            }
            else
            {
                // _Grey is set to 1 for level 0 and to 0 for any other level. For example, level 3
                // sets 0.
                var normalValue = info.level == 0 ? 1 : 0;

                m_Icon.material.SetFloat("_Grey", normalValue);
                m_Icon.sprite = m_Panel.FindSprite(info.Data().equipIcon);
                m_Icon.SetNativeSize();

                // The sprite name is built from the quality: equipQua 2 picks
                // "ui-upgrade-itmes-2". Level 0 reuses the dark background instead.
                m_BgImage.sprite = info.level == 0
                    ? m_Panel.FindSprite("ui-upgrade-itmes-dark")
                    : m_Panel.FindSprite($"ui-upgrade-itmes-{info.Data().equipQua}");

                m_ClickButton.gameObject.SetActive(true);

                m_NameText.text = info.Data().id.ToString();
                m_LevelText.text = "Lv." + m_Info.level;
                m_PieceText.text = $"{m_Info.ownPiece}/{TSingleton<EquipMgr>.S.GetNeedPieceByLevel(m_Info.level)}";
            }
        }
        #endregion

        #region UI Response
        private void OnClickBg()
        {
            if(m_Info == null)
            {
                return;
            }

            if(m_EquipGroup.isChooseMode)
            {
                // In choose mode the slot index is parsed from this cell's GameObject name, which
                // must be an integer or int.Parse throws. Choose mode is left once the equip call
                // returns.
                TSingleton<EquipMgr>.S.Equip(TSingleton<EquipMgr>.S.GetEquipInfoById(m_EquipGroup.SelectId),
                    int.Parse(this.gameObject.name));
                m_EquipGroup.ExitChooseMode();
            }
            else
            {
                // The item and the group become args 0 and 1, the order that
                // EquipPanel.OnPanelOpen casts them in.
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.EquipPanel, m_Info, m_EquipGroup);
            }
        }
        #endregion
    }
}
