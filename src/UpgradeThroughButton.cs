/*
 * Purchase button for either the next boat upgrade, paid in coins, or a random crew hire, paid in
 * gems. Init stores the panel used for sprite lookup and subscribes UpdateUI to coin, gem,
 * core-level and crew events, so it must run before Show redraws the view. Show sets the state,
 * swaps the click handler and refreshes; OnDestroy drops the subscriptions. The button is
 * clickable only when a price exists and the owned amount covers it.
 */
using UnityEngine;
using Qarth;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class UpgradeThroughButton : MonoBehaviour
    {
        [SerializeField]
        Button m_Button;

        [SerializeField]
        Image m_BgImage;

        [SerializeField]
        Text m_DescText;

        [SerializeField]
        Text m_PriceText;

        [SerializeField]
        Image m_lockImage;

        [SerializeField]
        Image m_UnlockImage;

        [SerializeField]
        Image m_GemImage;

        BigInteger m_Price;

        UpgradePanel.UpgradeState m_State;

        AbstractPanel m_Panel;

        public void Init(AbstractPanel panel)
        {
            m_Panel = panel;
            TSingleton<EventSystem>.S.Register(EventID.OnCoinsAdd, UpdateUI);
            TSingleton<EventSystem>.S.Register(EventID.OnGemAdd, UpdateUI);
            TSingleton<EventSystem>.S.Register(EventID.OnCoreLvlAdd, UpdateUI);
            TSingleton<EventSystem>.S.Register(EventID.OnGetCrew, UpdateUI);
            

        }

        void OnDestroy()
        {
            // Removes the same four subscriptions so a destroyed button receives no refresh calls.
            TSingleton<EventSystem>.S.UnRegister(EventID.OnCoinsAdd, UpdateUI);
            TSingleton<EventSystem>.S.UnRegister(EventID.OnGemAdd, UpdateUI);
            TSingleton<EventSystem>.S.UnRegister(EventID.OnCoreLvlAdd, UpdateUI);
            TSingleton<EventSystem>.S.UnRegister(EventID.OnGetCrew, UpdateUI);
        }

        public void Show(UpgradePanel.UpgradeState state, UnityEngine.Events.UnityAction callback)
        {
            m_State = state;
            // A null callback leaves any existing click listeners in place.
            if (callback != null)
            {
                m_Button.onClick.RemoveAllListeners();
                m_Button.onClick.AddListener(callback);
            }
            // UpdateUI ignores its key, so any value works here.
            UpdateUI(0);
        }

        void UpdateUI(int key, params object[] param)
        {
            // Stays zero unless one of the branches below assigns it.
            BigInteger own = new BigInteger();
            bool lvlMax = false;
            if (m_State == UpgradePanel.UpgradeState.Boat)
            {
                // A next level exists while coreLvl + 1 is below the table count; e.g. coreLvl 3
                // with 6 rows reads row 5, while coreLvl 5 is the maximum.
                if (DataClassHandler<GameData>.data.coreData.coreLvl + 1 < TDCarrierTable.count)
                {
                    m_Price = new BigInteger(TDCarrierTable.GetData(DataClassHandler<GameData>.data.coreData.coreLvl + 2).unlock);
                }
                else
                {
                    // At maximum level the price is zero and the price text is hidden further
                    // down.
                    m_Price = 0;
                    lvlMax = true;
                }
                own = DataClassHandler<GameData>.data.GetCoins();
                m_DescText.text = "Upgrade Boat";
                m_BgImage.sprite = m_Panel.FindSprite("ui-UPground-unlock_random_close");
            }
            else if(m_State == UpgradePanel.UpgradeState.Crew)
            {
                m_Price = CrewMgr.S.GetCrewHireCost();
                own = DataClassHandler<GameData>.data.GetGems();
                m_DescText.text = "UNLOCK\nRandom Crew";
                m_BgImage.sprite = m_Panel.FindSprite("ui-UPground-unlock_random_open");
            }
            // The gem icon appears only for crew hires.
            m_GemImage.gameObject.SetActive(m_State == UpgradePanel.UpgradeState.Crew);
            m_PriceText.text = BigIntToShortHelper.BigToShortString(m_Price, BigIntToShortHelper.ShortType.ChangeLine);
            m_PriceText.gameObject.SetActive(!lvlMax);
            // Locked at maximum level or when the owned amount is below the price; the crew state
            // never sets lvlMax.
            m_lockImage.gameObject.SetActive(lvlMax || own < m_Price);
            m_UnlockImage.gameObject.SetActive(!m_lockImage.gameObject.activeSelf);
            // Clickability follows the unlock image, which is always the inverse of the lock
            // image.
            m_Button.interactable = m_UnlockImage.gameObject.activeSelf;
        }

    }
}
