/*
 * Fills one archive list cell from a fish table row. SetData keeps the row, and UpdateUI writes
 * the row's localized name and description, its value, star count and icon into the cell's
 * widgets. Unlock state comes from the saved game data, and a locked fish keeps its icon sprite
 * but tinted black.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class ArchiveItem : IUListItemView
    {
        [SerializeField] private Text m_NameText;
        [SerializeField] private Text m_DesText;
        [SerializeField] private Text m_ValueText;
        [SerializeField] private Image m_IconImage;
        [SerializeField] private Image m_BgImage;
        [SerializeField] private Text m_StarText;
        
        private TDFish m_data;

        public void SetData(AbstractPanel panel, TDFish data)
        {
            m_data = data;
            UpdateUI(panel,m_data);
        }

        private void UpdateUI(AbstractPanel panel, TDFish data)
        {
            bool isUnlock = DataClassHandler<GameData>.data.fishData.IsFishUnlockById(m_data.id);
            m_NameText.text = TDLanguageTable.Get(data.fishName.ToString());
            m_DesText.text = TDLanguageTable.Get(data.fishDes.ToString());
            m_ValueText.text = data.fishValue.ToString();
            m_IconImage.sprite = panel.FindSprite(data.fishIcon, false);
            m_StarText.text = data.fishStar.ToString();

            // A white tint leaves the sprite as drawn, while black multiplies every pixel to
            // black, leaving only the icon's shape.
            m_IconImage.color = isUnlock ? Color.white : Color.black;
        }
        
        
        

    }
}
