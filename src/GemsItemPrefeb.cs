/*
 * One purchase button. SetData stores a purchase row and shows its id and price. A click hands
 * that row to PurchaseMgr and adds the row's item count as gems only when DoPurchase returns true.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{

    public class GemsItemPrefeb : MonoBehaviour
    {
        [SerializeField]
        private Text m_TitleText;

        [SerializeField] private Text m_PriceText;
        
        [SerializeField]
        private Image m_Icon;

        [SerializeField]
        private Button m_BuyButton;

        private Qarth.TDPurchase m_data;
        void Start()
        {
            m_BuyButton.onClick.AddListener(OnClickBuy);

        }

        private void OnDestroy()
        {
            m_BuyButton.onClick.RemoveAllListeners();
        }
        
        private void OnClickBuy()
        {
            // A click before SetData has no row to buy, so it does nothing.
            if (m_data == null)
            {
                return;
            }
            
            if (TMonoSingleton<PurchaseMgr>.S.DoPurchase(m_data))
            {
                DataClassHandler<GameData>.data.AddGemCount(new BigInteger(m_data.itemNum));
            }
            
        }

        public void SetData(TDPurchase data)
        {
            m_data = data;
            UpdateUI();
        }
        private void UpdateUI()
        {
            // The null guard lets SetData(null) clear the stored row without touching the labels.
            if (m_data == null)
            {
                return;
            }

            m_TitleText.text = m_data.id;
            m_PriceText.text = m_data.price.ToString();
        }
    }
}
