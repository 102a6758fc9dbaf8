/*
 * Fills a core upgrade row: name, level, progress slider, price or Max, button state and effect
 * text. The values come from the upgrade config and the saved core effect level, and the price
 * uses the same formula inputs as CoreUpgradeHandler.
 */
using UnityEngine;
using UnityEngine.UI;
using Qarth;

namespace SydaTia.Game
{
    public class CoreUpgradeUpdater : ButtonUpdater
    {
        public override void UpdateButtonUI(UpgradeItemBase item, UpgradeHandler handler)
        {
            item.txtBtn.gameObject.SetActive(true);
            item.gemImage.gameObject.SetActive(false);
            item.lockImage.gameObject.SetActive(false);
            item.txtName.text = handler.itemConf.keyName;
            TDUpgradeData conf = TDUpgradeDataTable.GetDataByKey(handler.itemConf.keyName);
            if (conf != null)
            {
                var data = DataClassHandler<GameData>.data.coreData.GetCoreEffData(conf.id);
                RefreshButton(item, conf, data);
                // With no saved data the label reads Lvl.1, while the price above is computed for
                // level 0.
                item.txtLvl.text = string.Format("Lvl.{0}", data == null ? 1 : data.effLvl);
            }
        }

        void RefreshButton(UpgradeItemBase item, TDUpgradeData conf, CoreEffectData data)
        {
            item.iconImage.material.SetFloat("_Grey", 0);

            BigInteger price = FormulaCaculator.CalcFormulaVal(conf.formulaId, data == null ? 0 : data.effLvl, conf.PriceFloats);
            // Max needs a positive cap, so a lvlLimit of 10 with effLvl 10 shows Max. A cap of 0
            // or less never maxes.
            bool isMax = conf.lvlLimit > 0 && data != null && data.effLvl >= conf.lvlLimit;
            // With no cap the slider stays empty.
            item.levelSlider.value = data == null || conf.lvlLimit <= 0 ? 0 : (float)data.effLvl / conf.lvlLimit;
            item.txtBtn.text = isMax ? TDLanguageTable.Get("Max") : string.Format("${0}", price);
            // The button is enabled only below the cap and when the player holds at least the
            // price in coins.
            item.btnConfirm.interactable = !isMax && PlayerInfoMgr.playerCoins >= price;

            // Example: baseData 5, upData 2 and effLvl 3 give a total of 11, which fills {1} of
            // the effect text while upData fills {0}.
            float addLevel = conf.baseData + (data == null ? 0 : data.effLvl) * conf.upData;
            // effType must be a numeric string, because int.Parse throws on anything else.
            item.txtDesc.text = string.Format(TDLanguageTable.Get(TDEffectTable.GetData(int.Parse(conf.effType)).text), conf.upData, addLevel);
        }
    }
}
