/*
 * Manages weapon equipment on top of saved equip data. Init creates a zero-piece entry for each
 * table id from 1 to the table count and binds each entry to its table row. Callers then query
 * entries, spend pieces to level them, and move them in and out of a fixed slot list, where -1
 * marks an empty slot. Changes are saved through SetDataDirty on the entry or through the data's
 * own equip methods.
 */
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game
{
    public class EquipMgr : TSingleton<EquipMgr>
    {
        private EquipData m_data;

        public void Init()
        {
            m_data = DataClassHandler<GameData>.data.equipData;
            for (int i = 0; i < TDEquipmentTable.count; i++)
            {
                m_data.AddPiece(i+1, 0);    //此方法包含已添加所有的判定
            }

            m_data.GetEquipsList().ForEach(p=>
            {
                p.BindData(TDEquipmentTable.GetData(p.id));
            });
        }

        public EquipInfo GetEquipInfoById(int id)
        {
            EquipInfo equipInfo ;
            // Returns null when the id is absent.
            m_data.GetEquipMap().TryGetValue(id, out equipInfo);
            return equipInfo;
        }

        /// <summary>
        /// 通过ID判断武器是否被装备
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsEquipedById(int id)
        {
            // Expects the id to be in the equip map, since the lookup result is used directly.
            var info = GetEquipInfoById(id);
            return info.isEquiped;
        }

        /// <summary>
        /// 获取装备等级所需碎片
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public int GetNeedPieceByLevel(int level)
        {
            // Pieces needed to go from the given level to the next: 0→2, 1→5, 2→7, 3→8, 4→10. Any
            // other level, including negatives and 5 or above, gives 0.
            switch (level)
            {
                case 0:
                    return 2;
                case 1:
                    return 5;
                case 2:
                    return 7;
                case 3:
                    return 8;
                case 4:
                    return 10;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// 装备提升一级
        /// </summary>
        /// <param name="info"></param>
        public void EquipLevelUp(EquipInfo info)
        {
            int needPiece = GetNeedPieceByLevel(info.level);
            // For example, level 2 needs 7 pieces. With 9 owned, 2 are left and the level becomes
            // 3. With 6 owned, nothing changes.
            if (info.ownPiece >= needPiece)
            {
                info.ownPiece -= needPiece;
                info.level++;
                info.SetDataDirty();
            }
            // The refresh event is sent whether or not the level went up.
            TSingleton<EventSystem>.S.Send(EventID.RefeshEquip);
        }
        /// <summary>
        /// 切换装备状态
        /// </summary>
        /// <param name="info"></param>
        public void SwitchEquip(EquipInfo info)
        {
            if (!info.isEquiped)
            {
                // Uses the first empty slot. When every slot is full, nothing is equipped.
                for (int i = 0; i < m_data.GetCurrentList().Count; i++)
                {
                    if (m_data.GetCurrentList()[i] == -1)
                    {
                        Equip(info, i);
                        break;
                    }
                }    
            }
            else
            {
                info.isEquiped = false;
                info.SetDataDirty();
                m_data.UnEquipById(info.id);
            }
        }

        /// <summary>
        /// 装备武器
        /// </summary>
        /// <param name="info"></param>
        /// <param name="index"></param>
        public void Equip(EquipInfo info, int index)
        {
            m_data.EquipByIndex(info.id, index);
        }

        /// <summary>
        /// 获取当前装备武器数量
        /// </summary>
        /// <returns></returns>
        public int GetCurrentEquipNum()
        {
            int num = 0;
            var list = m_data.GetCurrentList();
            for (int i = 0; i < list.Count; i++)
            {
                // Counts slots that hold a weapon id, that is, any value other than -1.
                if (list[i] != -1)
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// 获取未装备武器列表
        /// </summary>
        /// <returns></returns>
        public List<EquipInfo> GetUnEquipedList()
        {
            var list = new List<EquipInfo>();
            var tmpList = m_data.GetEquipsList();
            tmpList.ForEach(p => {
                if (p.isEquiped == false)
                    list.Add(p);
            });
            return list;
        }

        /// <summary>
        /// 获取装备武器列表
        /// </summary>
        /// <returns></returns>
        public List<int> GetEquipedList()
        {
            // Returns the slot list of weapon ids, with -1 for empty slots, rather than equip
            // entries.
            return m_data.GetCurrentList();
        }

    }
}
