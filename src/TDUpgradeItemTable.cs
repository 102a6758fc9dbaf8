/*
 * Loads the upgrade item table into an id cache and a list, and groups the loaded items by btnId
 * through InitItems. Parse leaves the grouping alone, so InitItems has to run after Parse and
 * after each Reload. Until then DictGroupItems is null.
 */
using System.Collections.Generic;

using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
    //升级group
	public static class TDUpgradeItemTable
	{
		/// <summary>
		/// Each list keeps the items of one btnId in the order they were loaded.
		/// </summary>
		private static Dictionary<int, List<TDUpgradeItem>> m_DictGroupItems;

		public static Dictionary<int, List<TDUpgradeItem>> DictGroupItems
		{
			get { return m_DictGroupItems; }
		}

		static void CompleteRowAdd(TDUpgradeItem tdData)
		{
			
		}
        
		public static void InitItems()
		{
			// Built anew on each call, so calling InitItems again does not double the lists.
			m_DictGroupItems = new Dictionary<int, List<TDUpgradeItem>>();
			
			m_DataList.ForEach(p =>
			{
				if (!m_DictGroupItems.ContainsKey(p.btnId))
				{
					// The first item for a btnId starts its list and every later one is appended.
					// For example, ids 1, 2 and 3 with btnIds 5, 5 and 7 give 5 mapped to items 1
					// and 2, and 7 mapped to item 3.
					m_DictGroupItems.Add(p.btnId, new List<TDUpgradeItem>(){p});
				}
				else
				{
					m_DictGroupItems[p.btnId].Add(p);
				}
			});
		}
		
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "upgradeItem");

		private static Dictionary<int, TDUpgradeItem> m_DataCache = new Dictionary<int, TDUpgradeItem>();

		private static List<TDUpgradeItem> m_DataList = new List<TDUpgradeItem>();

		public static TDTableMetaData metaData
		{
			get
			{
				return m_MetaData;
			}
		}

		public static void Parse(byte[] fileData)
		{
			m_DataCache.Clear();
			m_DataList.Clear();

			var dataR = new DataStreamReader (fileData);

			int rowCount = dataR.GetRowCount ();

			var arrayFieldIndex = dataR.GetFieldIndex (TDUpgradeItem.GetFieldHeadIndex ());

			for (int i = 0; i < rowCount; i++)
			{
				TDUpgradeItem memberInstance = new TDUpgradeItem ();
				
				memberInstance.ReadRow (dataR, arrayFieldIndex);

				OnAddRow (memberInstance);
				memberInstance.Reset ();
				CompleteRowAdd (memberInstance);
			}
			
			Log.i (string.Format ("Parse Success {0}", "TDUpgradeItem"));
		}

		private static void OnAddRow(TDUpgradeItem memberInstance)
		{
			int key = memberInstance.id;
			
			// A repeated id keeps the first row, and the later one is left out of every group.
			if (m_DataCache.ContainsKey (key))
			{
				Log.e (string.Format ("Invaild,  {0}Table Id already exists {1}", "TDUpgradeItem", key));
				return;
			}
			
			m_DataCache.Add (key, memberInstance);
			m_DataList.Add (memberInstance);
		}
		
		public static void Reload(byte[] fileData)
		{
			Parse (fileData);
		}

		public static int count
		{
			get
			{
				return m_DataCache.Count;
			}
		}
		
		/// <summary>
		/// Get data list
		/// 不应该外部去访问这个list，这个list应该是被内部缓存使用，不要随意更改
		/// </summary>
		/// <value>
		/// The data list.
		/// </value>
		public static List<TDUpgradeItem> dataList
		{
			get
			{
				return m_DataList;
			}
		}

		public static TDUpgradeItem GetData(int key)
		{
			if (m_DataCache.ContainsKey (key))
			{
				return m_DataCache[key];
			}
			
			// Logs a warning and returns null when the id is missing.
			Log.w (string.Format ("Can't find key {0} in {1}", key, "TDUpgradeItem"));
			return null;
		}
	}
}
