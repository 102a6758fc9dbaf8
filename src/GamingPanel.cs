/*
 * Drives the main in-game HUD: it shows coins, gems and equipped slots, offers a quick upgrade
 * button for the upgrade that UpgradeHandlerMgr.GetCanUpgradeHandler returns, and opens the
 * upgrade, bonus, setting and compass panels. OnUIInit wires the buttons, game events, info and
 * crew groups and compass red point once, and BeforDestroy tears that wiring down. OnOpen
 * refreshes coins, gems and equipment and resets the upgrade state; later coin events can then
 * switch the quick upgrade on. A level-up disables the six buttons until SwitchLevelComplete
 * enables them again.
 */
using DG.Tweening;
using Qarth;
using UnityEngine;
using UnityEngine.UI;
using SydaTia.Game;

namespace SydaTia.Game
{
    public class GamingPanel : AbstractAnimPanel
    {
        [SerializeField] Text m_TxtCoins;
        [SerializeField] Text m_TxtGems;

        [SerializeField] Button m_BtNoneUpgrade;
        [SerializeField] Button m_BtUpgrade;
        [SerializeField] Button m_BtUpgradeItem;
        [SerializeField] Text m_UpgradeItemLevel;

        [SerializeField] RedPoint m_CompassRedPoint;

        [SerializeField] Button m_BonusButton;
        [SerializeField] Button m_BtnCompass;
        [SerializeField] Button m_BtnSetting;

        [SerializeField] GamingInfoGroup m_InfoGroup;
        [SerializeField] GamingCrewGroup m_CrewGroup;

        [SerializeField] Image[] m_EquipIcons;

        /// <summary>
        /// Upgrade chosen by the last CheckHasUpgradeItem call. When it is null, the quick upgrade
        /// button only rechecks.
        /// </summary>
        TDUpgradeData m_UpgradeData;
        /// <summary>
        /// Whether the panel currently shows the upgrade-available state. HasUpgrade compares
        /// against it, so the button swap and pop-in tween run only when the state changes.
        /// </summary>
        bool m_hasupgrade = false;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtNoneUpgrade.onClick.AddListener(OnClickUpgrade);
            m_BtUpgrade.onClick.AddListener(OnClickUpgrade);
            m_BonusButton.onClick.AddListener(OnClickBonus);
            m_BtnSetting.onClick.AddListener(OnClickSetting);
            m_BtnCompass.onClick.AddListener(OnClickCompass);
            m_BtUpgradeItem.onClick.AddListener(OnClickUpgradeItem);

            TSingleton<EventSystem>.S.Register<EventID>(EventID.OnCoinsAdd, UpdateCoins);
            TSingleton<EventSystem>.S.Register<EventID>(EventID.OnGemAdd, UpdateGems);
            TSingleton<EventSystem>.S.Register<EventID>(EventID.RefeshEquip, UpdateEquip);
            TSingleton<EventSystem>.S.Register<EventID>(EventID.OnLevelUp, OnLevelUp);
            TSingleton<EventSystem>.S.Register<EventID>(EventID.SwitchLevelComplete, SwitchLevelComplete);
            TSingleton<EventSystem>.S.Register<EventID>(EventID.OnCatchNewFish, OnCatchNewFish);

            m_InfoGroup.Init(m_InfoGroup.transform);
            m_CrewGroup.Init();

            // The compass red point is re-evaluated with CheckCompassRedPoint whenever coins are
            // added or the level goes up.
            m_CompassRedPoint.StartChecker(EventID.OnCoinsAdd, EventID.OnLevelUp,CheckCompassRedPoint);
        }

        protected override void OnOpen()
        {
            base.OnOpen();
            // Key 0 with an empty args array only redraws the text. The bounce tween and the
            // upgrade recheck both need args.
            UpdateCoins(0);
            UpdateGems(0);
            UpdateEquip(0);
            // Forcing the no-upgrade state and m_hasupgrade to false before the check makes
            // HasUpgrade(true) see a change and play the pop-in. If no upgrade is found, the state
            // is already correct and HasUpgrade returns early.
            m_BtNoneUpgrade.gameObject.SetActive(true);
            m_BtUpgrade.gameObject.SetActive(false);
            m_hasupgrade = false;
            CheckHasUpgradeItem();
        }

        void CheckHasUpgradeItem()
        {
            m_UpgradeData = null;
            m_UpgradeData = TSingleton<UpgradeHandlerMgr>.S.GetCanUpgradeHandler();
            HasUpgrade(m_UpgradeData != null);
        }

        void HasUpgrade(bool isHas)
        {
            // The level label is refreshed on every call, even when the shown state does not
            // change. A missing CoreEffectData counts as level 0.
            if (m_UpgradeData != null)
            {
                CoreEffectData data = DataClassHandler<GameData>.data.coreData.GetCoreEffData(m_UpgradeData.id);
                m_UpgradeItemLevel.text = (data == null ? 0 : data.effLvl).ToString();
            }

            if (m_hasupgrade == isHas)
                return;
            m_hasupgrade = isHas;

            m_BtUpgradeItem.interactable = m_hasupgrade;
            m_BtNoneUpgrade.gameObject.SetActive(!m_hasupgrade);
            m_BtUpgrade.gameObject.SetActive(m_hasupgrade);
            m_UpgradeItemLevel.gameObject.SetActive(m_hasupgrade);
            if (m_hasupgrade)
            {
                // The newly shown button pops in from zero to full scale over 0.1 seconds.
                m_BtUpgrade.transform.localScale = Vector3.zero;
                m_BtUpgrade.transform.DOScale(Vector3.one, 0.1f);
            }
            else
            {
                m_BtNoneUpgrade.transform.localScale = Vector3.zero;
                m_BtNoneUpgrade.transform.DOScale(Vector3.one, 0.1f);
            }
        }

        void UpdateCoins(int key, params object[] args)
        {
            m_TxtCoins.text = string.Format("{0}", BigIntToShortHelper.BigToShortString(PlayerInfoMgr.playerCoins, BigIntToShortHelper.ShortType.ChangeLine));

            // args[0] must be a bool, or the cast throws; true plays the bounce. Any argument at
            // all, true or false, also rechecks upgrades while none is shown, so gaining coins can
            // reveal the quick upgrade button.
            if (args.Length > 0)
            {
                if ((bool)args[0])
                {
                    // Killing running tweens and resetting the scale stops rapid events from
                    // stacking growth. The text grows to 1.3 times over 0.1 seconds, then shrinks
                    // back over another 0.1.
                    m_TxtCoins.transform.DOKill();
                    m_TxtCoins.transform.localScale = Vector3.one;
                    m_TxtCoins.transform.DOScale(Vector3.one * 1.3f, 0.1f).OnComplete(() => { m_TxtCoins.transform.DOScale(Vector3.one, 0.1f); });
                }
                if (!m_hasupgrade)
                {
                    CheckHasUpgradeItem();
                }
            }
        }

        void UpdateGems(int key, params object[] args)
        {
            m_TxtGems.text = PlayerInfoMgr.playerGems.ToString();

            if (args.Length > 0)
            {
                if ((bool)args[0])
                {
                    m_TxtGems.transform.DOKill();
                    m_TxtGems.transform.localScale = Vector3.one;
                    m_TxtGems.transform.DOScale(Vector3.one * 1.3f, 0.1f).OnComplete(() => { m_TxtGems.transform.DOScale(Vector3.one, 0.1f); });
                }
            }
        }

        void UpdateEquip(int key, params object[] args)
        {
            var equiplist = TSingleton<EquipMgr>.S.GetEquipedList();
            // Icon slot i shows entry i of the equipped list, so the list needs at least as many
            // entries as there are icons. A value of -1 hides the slot. The child text is found
            // with inactive children included, so it is written even on hidden slots.
            for (int i = 0; i < m_EquipIcons.Length; i++)
            {
                m_EquipIcons[i].gameObject.SetActive(equiplist[i] != -1);
                m_EquipIcons[i].gameObject.GetComponentInChildren<Text>(true).text = equiplist[i].ToString();
            }
        }

        protected override void OnClose()
        {
            base.OnClose();
            
        }

        protected override void BeforDestroy()
        {
            base.BeforDestroy();

            m_BtNoneUpgrade.onClick.RemoveAllListeners();
            m_BtUpgrade.onClick.RemoveAllListeners();
            m_BonusButton.onClick.RemoveAllListeners();
            m_BtnSetting.onClick.RemoveAllListeners();
            m_BtnCompass.onClick.RemoveAllListeners();
            m_BtUpgradeItem.onClick.RemoveAllListeners();

            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnCoinsAdd, UpdateCoins);
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnGemAdd, UpdateGems);
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.RefeshEquip, UpdateEquip);
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnLevelUp, OnLevelUp);
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.SwitchLevelComplete, SwitchLevelComplete);
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnCatchNewFish, OnCatchNewFish);

            m_InfoGroup.BeforeDestroy();
            m_CrewGroup.BeforeDestroy();
        }

        void OnClickUpgrade()
        {
            TMonoSingleton<AudioMgr>.S.PlaySound(SoundButton.defaultClickSound);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.UpgradePanel, UpgradePanel.UpgradeState.Boat);
        }

        void OnClickBonus()
        {
            TMonoSingleton<AudioMgr>.S.PlaySound(SoundButton.defaultClickSound);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.BonusPanel);
        }

        void OnClickSetting()
        {
            TMonoSingleton<AudioMgr>.S.PlaySound(SoundButton.defaultClickSound);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.SettingPanel);
        }

        void OnClickCompass()
        {
            TMonoSingleton<AudioMgr>.S.PlaySound(SoundButton.defaultClickSound);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.CompassPanel);
        }

        void OnClickUpgradeItem()
        {
            // The price comes from the upgrade's formula at the current effect level (0 when there
            // is no CoreEffectData yet) together with its PriceFloats. AddCoins gets the negated
            // price, and the level rises only when AddCoins returns true.
            if (m_UpgradeData != null)
            {
                CoreEffectData data = DataClassHandler<GameData>.data.coreData.GetCoreEffData(m_UpgradeData.id);
                BigInteger price = FormulaCaculator.CalcFormulaVal(m_UpgradeData.formulaId, data == null ? 0 : data.effLvl, m_UpgradeData.PriceFloats);

                if (PlayerInfoMgr.AddCoins(-1 * price))
                {
                    DataClassHandler<GameData>.data.coreData.AddCoreEffLvl(m_UpgradeData.id);
                }
            }
            // Rechecking afterwards picks up the next upgrade or hides the quick button, and it
            // refreshes the level label.
            CheckHasUpgradeItem();
        }

        bool CheckCompassRedPoint()
        {
            // The red point shows only when a map row exists for the level after nowLevel and the
            // coins held are at least its unlock amount. With no such row it stays off.
            var levelData = TDMapTable.GetData(DataClassHandler<GameData>.data.nowLevel + 1);
            if(levelData != null &&DataClassHandler<GameData>.data.GetCoins() >= new BigInteger(levelData.unlock))
            {
                return true;
            }
            return false;
        }

        void OnLevelUp(int key, params object[] param)
        {
            Debug.LogError("OnLevelUp");
            // Locks every panel button during the level change; SwitchLevelComplete unlocks them.
            SetButtonEnable(false);
        }

        void SwitchLevelComplete(int key, params object[] param)
        {
            Debug.LogError("SwitchLevelComplete");
            SetButtonEnable(true);
        }

        void SetButtonEnable(bool enable)
        {
            m_BtNoneUpgrade.interactable = enable;
            m_BtUpgrade.interactable = enable;
            m_BonusButton.interactable = enable;
            m_BtnSetting.interactable = enable;
            m_BtnCompass.interactable = enable;
            m_BtUpgradeItem.interactable = enable;
        }

        void OnCatchNewFish(int key, params object[] param)
        {
            Debug.LogError("OnCatchNewFish");
        }
    }
}
