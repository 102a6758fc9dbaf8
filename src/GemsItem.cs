/*
 * Fills each purchase slot from the purchase table on init. Slot i gets the row with id p{i+1}, so
 * the first slot shows p1, and slot order must match those ids.
 */
using Qarth;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace SydaTia.Game
{
    public class GemsItem : BaseBonusItem
    {
        [SerializeField] private GemsItemPrefeb [] m_Purchases;

        #region Init Methods

        public override void OnInit()
        {

            for (int i = 0; i < m_Purchases.Length; i++)
            {
                m_Purchases[i].SetData(TDPurchaseTable.GetData($"p{i+1}"));
            }
            
        }

        public override void BeforeDestroy()
        {
        }

        #endregion Init Methods

        #region UI Event Methods

        #endregion UI Event Methods
        
        
    }
}
