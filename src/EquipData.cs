/*
 * Saved equipment state. m_CurrentList holds four slots of equipped ids, with -1 for an empty
 * slot, and m_EquipsList holds every owned EquipInfo. Id-keyed dictionaries are built lazily from
 * these lists on first access and then kept in step by AddPiece, EquipByIndex and UnEquipById.
 * Each change marks the item and this object dirty, and equipping or unequipping sends
 * RefeshEquip.
 */
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game
{
	public class EquipData : DataDirtyHandler
	{
		// 装备相关
		public List<int> m_CurrentList;
		Dictionary<int, int> mapCurrent;

		public List<EquipInfo> m_EquipsList;
		Dictionary<int, EquipInfo> mapEquips;

		public EquipData ()
		{
		}

		public List<int> GetCurrentList ()
		{
			if (m_CurrentList == null) {
				m_CurrentList = new List<int> ();
				// Four slots, each -1 until an id is written into it.
				for (int i = 0; i < 4; i++) {
					m_CurrentList.Add (-1);
				}
			}
			return m_CurrentList;
		}

		public Dictionary<int, int> GetCurrentMap ()
		{
			if (mapCurrent == null) {
				mapCurrent = new Dictionary<int, int> ();
				// If the list did not exist yet, it is created with four -1 slots and the map is
				// left empty; later writes through the map's indexer add slot keys.
				if (m_CurrentList == null) {
					m_CurrentList = GetCurrentList ();
				} else {
					// Copies slots 0 to 3 as index to id, so the loaded list must hold at least
					// four entries.
					for (int i = 0; i < 4; i++) {
						mapCurrent.Add (i, m_CurrentList [i]);
					}
				}
			}
			return mapCurrent;
		}

		public List<EquipInfo> GetEquipsList ()
		{
			if (m_EquipsList == null) {
				m_EquipsList = new List<EquipInfo> ();
			}
			return m_EquipsList;
		}

		public Dictionary<int, EquipInfo> GetEquipMap ()
		{
			if (mapEquips == null) {
				mapEquips = new Dictionary<int, EquipInfo> ();
				if (m_EquipsList == null) {
					m_EquipsList = new List<EquipInfo> ();
				} else {
					// Attaches each loaded item to this object's dirty recorder so its later
					// changes are recorded; a duplicate id in the list makes Add throw.
					for (int i = m_EquipsList.Count - 1; i >= 0; i--) {
						m_EquipsList [i].SetDirtyRecorder (m_Recorder);
						mapEquips.Add (m_EquipsList [i].id, m_EquipsList [i]);
					}
				}
			}
			return mapEquips;
		}

		public void AddPiece (int id, int add = 1)
		{
			Dictionary<int, EquipInfo> map = GetEquipMap ();
			EquipInfo equip = null;
			map.TryGetValue (id, out equip);
			// A new id creates an item at level 0 holding add pieces, binds its equipment table
			// row, and adds it to both the map and the list. A known id only adds to ownPiece.
			if (equip == null) {
				equip = new EquipInfo ();
				equip.id = id;
				equip.ownPiece = add;
				equip.level = 0;
				equip.SetDataDirty ();
				equip.BindData (TDEquipmentTable.GetData (id));
				map.Add (id, equip);
				GetEquipsList ().Add (equip);
			} else {
				equip.ownPiece += add;
				equip.SetDataDirty ();
			}
		}

		public bool IsEquipedById (int id)
		{
			Dictionary<int, EquipInfo> map = GetEquipMap ();
			EquipInfo equip = null;
			map.TryGetValue (id, out equip);
			if (equip != null) {
                if (equip.isEquiped)
                {
                    return true;
                }				
			}
			return false;
		}

		public void EquipByIndex (int id, int index)
		{
			Dictionary<int, EquipInfo> map = GetEquipMap ();
			EquipInfo equip = null;
			map.TryGetValue (id, out equip);

			Dictionary<int, int> currentMap = GetCurrentMap ();

			// When four items are already equipped, the item in the target slot is unequipped
			// first; this path requires that slot to hold an id present in the equipment map.
			if ((EquipMgr.S.GetCurrentEquipNum () >= 4)) {
				// 装备都满了  替换
				int cid = -1;
				currentMap.TryGetValue (index, out cid);
				EquipInfo cequip = null;
				map.TryGetValue (cid, out cequip);
				cequip.isEquiped = false;
				cequip.SetDataDirty ();
			}

			// The id must already be in the equipment map, for example through AddPiece, before it
			// can be equipped here.
			equip.isEquiped = true;
			equip.SetDataDirty ();

			// The slot is written in both the list and the map so the two stay in step.
			GetCurrentList () [index] = id;
			currentMap [index] = id;

			SetDataDirty ();
			EventSystem.S.Send (EventID.RefeshEquip);
		}

		public void UnEquipById (int id)
		{
			// Reads m_CurrentList directly, so it must already exist; every slot holding this id
			// is cleared to -1.
			for (int i = 0; i < m_CurrentList.Count; i++) {
				if (m_CurrentList [i] == id) {
					// Unequip
					Dictionary<int, EquipInfo> map = GetEquipMap ();
					EquipInfo equip = null;
					map.TryGetValue (id, out equip);
					equip.isEquiped = false;
					equip.SetDataDirty ();

					GetCurrentList () [i] = -1;
					GetCurrentMap () [i] = -1;
				}
			}
			// Marks dirty and sends RefeshEquip even when no slot matched.
			SetDataDirty ();
			EventSystem.S.Send (EventID.RefeshEquip);
		}
	}
}
