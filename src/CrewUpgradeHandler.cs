/*
 * Handles a click on a crew row, priced in gems. The base plays the click sound, and the crew's
 * current level (0 if not owned) prices the step. After a successful gem deduction, an unowned
 * crew is obtained through CrewMgr, and an owned one goes up one level.
 */
using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
    public class CrewUpgradeHandler : UpgradeHandler
    {
        public override void OnUpgradeClick(int index)
        {
            base.OnUpgradeClick(index);
            // keyName must be a numeric crew id, because int.Parse throws otherwise.
            TDCrew conf = TDCrewTable.GetData(int.Parse(itemConf.keyName));
            CrewInfo info = TSingleton<CrewMgr>.S.GetCrewInfoById(conf.id);
            if (conf != null)
            {
                // An unowned crew is priced at level 0, so buying it costs the same as the first
                // step.
                BigInteger price = FormulaCaculator.CalcFormulaVal(conf.formulaId, info == null ? 0 : info.level, conf.PriceFloats);
                if (PlayerInfoMgr.AddGems(new BigInteger(-1) * price))
                {
                    if (info == null)
                    {
                        TSingleton<CrewMgr>.S.GetCrewById(conf.id);
                    }
                    else
                    {
                        info.Upgrade(1);
                    }
                }
            }
        }
    }
}
