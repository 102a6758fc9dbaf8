/*
 * Handles a click on a core upgrade row. The base plays the click sound, then the row's config is
 * looked up by key and the next level is priced by formula from the current level (0 when there is
 * no data yet). The level rises only if the coin deduction succeeds.
 */
using UnityEngine;
using Qarth;
using DG.Tweening;

namespace SydaTia.Game
{
    public class CoreUpgradeHandler : UpgradeHandler
    {
        public override void OnUpgradeClick(int index)
        {
            base.OnUpgradeClick(index);
            TDUpgradeData conf = TDUpgradeDataTable.GetDataByKey(itemConf.keyName);
			if(conf != null)
            {
                var data = DataClassHandler<GameData>.data.coreData.GetCoreEffData(conf.id);
                BigInteger price = FormulaCaculator.CalcFormulaVal(conf.formulaId, data == null ? 0 : data.effLvl, conf.PriceFloats);
                if (PlayerInfoMgr.AddCoins(new BigInteger(-1) * price))
                {
                    DataClassHandler<GameData>.data.coreData.AddCoreEffLvl(conf.id);
                }
            }
        }
    }
}
