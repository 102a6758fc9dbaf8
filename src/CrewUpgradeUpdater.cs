/*
 * Fills a crew upgrade row from the crew config and the owned CrewInfo, if there is one. Unowned
 * crews appear grey and locked, with the price and gem icon hidden. Owned crews show the level,
 * progress toward the cap, a gem price or Max, and one effect line per skill.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Qarth;

namespace SydaTia.Game
{
    public class CrewUpgradeUpdater : ButtonUpdater
    {
        public override void UpdateButtonUI(UpgradeItemBase item, UpgradeHandler handler)
        {
            TDCrew conf = TDCrewTable.GetData(int.Parse(handler.itemConf.keyName));
            item.txtName.text = TDLanguageTable.Get(conf.name);
            CrewInfo info = TSingleton<CrewMgr>.S.GetCrewInfoById(conf.id);
            // An unowned crew shows "L0", while an owned one shows the bare level number.
            item.txtLvl.text = info == null ? "L0" : info.level.ToString();
            if (conf != null)
            {
                RefreshButton(item, conf, info);
            }
        }

        void RefreshButton(UpgradeItemBase item, TDCrew conf, CrewInfo info)
        {
            bool isGet = info != null;
            // The _Grey shader value is 1 for unowned crews and 0 for owned ones.
            item.iconImage.material.SetFloat("_Grey", isGet ? 0 : 1);
            item.txtBtn.gameObject.SetActive(isGet);
            item.gemImage.gameObject.SetActive(isGet);

            BigInteger price = FormulaCaculator.CalcFormulaVal(conf.formulaId, info == null ? 0 : info.level, conf.PriceFloats);
            bool isMax = false;
            if (info != null)
            { 
                // Max needs a positive cap, as on core rows, so a lvlLimit of 0 or less never
                // maxes.
                isMax = conf.lvlLimit > 0 && info.level >= conf.lvlLimit;
            }
            item.lockImage.gameObject.SetActive(!isGet);
            // Same divide-by-lvlLimit as core rows; with no cap the slider stays empty.
            item.levelSlider.value = info == null || conf.lvlLimit <= 0 ? 0 : (float)info.level / conf.lvlLimit;
            item.txtBtn.text = isMax ? TDLanguageTable.Get("Max") : string.Format("${0}", price);
            // The button needs all three conditions: the crew is owned, it is below the cap, and
            // the player has enough gems.
            item.btnConfirm.interactable = !isMax && PlayerInfoMgr.playerGems >= price && isGet;

            List<int> skillIntID = conf.SkillList;
            string skillEffect = string.Empty;
            // SkillBaseList is read with the same index as SkillList, so it must have at least as
            // many entries.
            for (int i = 0; i < skillIntID.Count; i++)
            {
                // Each line fills {0} with the skill's base value and {1} with the crew's current
                // value, which is 0 when unowned. The lines are joined with newlines.
                int value = (info == null ? 0 : info.GetSkillValue(skillIntID[i]));
                skillEffect += string.Format(TDLanguageTable.Get(TDEffectTable.GetData(skillIntID[i]).text), conf.SkillBaseList[i], value) + "\n";
            }
            item.txtDesc.text = skillEffect;
        }
    }
}
