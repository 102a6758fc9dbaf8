/*
 * Builds one UpgradeHandler per upgrade item config and groups the handlers by button id, then
 * answers which upgrades are available and affordable. InitAllHandler must run before the lookups,
 * since it creates the list and dictionary they read. GetCanUpgradeHandler checks button 1 against
 * the current core level and returns the upgrade data of the first handler the player's coins can
 * pay for.
 */
using Qarth;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public class UpgradeHandlerMgr : TSingleton<UpgradeHandlerMgr>
    {
        //所有升级项目
        private List<UpgradeHandler> m_UpgradeHandlerList;
        //按升级按钮Id分类
        private Dictionary<int, List<UpgradeHandler>> m_GrouppedUpgradeHandlers;

        public List<UpgradeHandler> upgradeHandlerList
        {
            get { return m_UpgradeHandlerList; }
        }

        /// <summary>
        /// Returns the button's handlers whose lvlLimit is strictly below limitVal, in config
        /// order; a limit of 3 keeps lvlLimit 0 to 2 but not 3. An unknown button gives null, a
        /// known one with no match gives an empty list, and the default -1 keeps only limits below
        /// -1.
        /// </summary>
        public List<UpgradeHandler> GetHandlersFromLimit(int btnId, int limitVal = -1)
        {
            if (m_GrouppedUpgradeHandlers.ContainsKey(btnId))
            {
                var result = new List<UpgradeHandler>();
                for(var i = 0; i < m_GrouppedUpgradeHandlers[btnId].Count; i++)
                {
                    if (m_GrouppedUpgradeHandlers[btnId][i].itemConf.lvlLimit < limitVal)
                    {
                        result.Add(m_GrouppedUpgradeHandlers[btnId][i]);
                    }
                }
                return result;
            }
            return null;
        }


        public void InitAllHandler()
        {
            m_UpgradeHandlerList = new List<UpgradeHandler>();
            m_GrouppedUpgradeHandlers = new Dictionary<int, List<UpgradeHandler>>();

            List<TDUpgradeItem> configs = TDUpgradeItemTable.dataList;
            for (var i = 0; i < configs.Count; i++)
            {
                var conf = configs[i];

                // The handler type comes from the config's handler name; rows for which
                // CreateHandler returns null are skipped entirely.
                UpgradeHandler t = GameExtensions.CreateHandler<UpgradeHandler>(conf.handler);
                if (t == null)
                {
                    continue;
                }
                
                m_UpgradeHandlerList.Add(t);

                // The first handler for a button creates its group list and later ones are
                // appended, so group order follows config order.
                if (m_GrouppedUpgradeHandlers.ContainsKey(conf.btnId))
                {
                    m_GrouppedUpgradeHandlers[conf.btnId].Add(t);
                }
                else
                {
                    m_GrouppedUpgradeHandlers.Add(conf.btnId, new List<UpgradeHandler>() { t });
                }
                t.SetConf(conf);
            }
        }
        
        public TDUpgradeData GetCanUpgradeHandler()
        {

            var handlers = TSingleton<UpgradeHandlerMgr>.S.GetHandlersFromLimit(1, DataClassHandler<GameData>.data.coreData.coreLvl);
            if (handlers != null)
            {
                foreach (var handler in handlers)
                {
                    var upgradeData = TDUpgradeDataTable.GetDataByKey(handler.itemConf.keyName);
                    if (upgradeData != null)
                    {
                        // An upgrade with no recorded effect data is priced at level 0.
                        var curEffData = DataClassHandler<GameData>.data.coreData.GetCoreEffData(upgradeData.id);
                        var price = FormulaCaculator.CalcFormulaVal(upgradeData.formulaId,
                            curEffData == null ? 0 : curEffData.effLvl,
                            upgradeData.PriceFloats);
                        // Handlers are checked in order and the first affordable one wins; null
                        // means none is affordable or the button has no handlers.
                        if (DataClassHandler<GameData>.data.GetCoins() >= price)
                        {
                            return upgradeData;
                        }
                     }
                }
            }           
            return null;
        }
    }
}
