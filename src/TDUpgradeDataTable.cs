/*
 * Loads the upgrade data table into an id cache and a list, then builds a lookup by upgradeName
 * through InitData. Parse does not touch that name dictionary, so InitData must run after Parse
 * and again after Reload. Before it runs, the name dictionary is null and GetDataByKey throws
 * NullReferenceException.
 */
using System.Collections.Generic;

using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
	public static class TDUpgradeDataTable
	{
		private static Dictionary<string, TDUpgradeData> m_DictDataByKey;

		public static Dictionary<string, TDUpgradeData> DictDataByKey
		{
			get { return m_DictDataByKey; }
		}

		static void CompleteRowAdd(TDUpgradeData tdData)
		{
			
		}
        
		public static void InitData()
		{
			m_DictDataByKey = new Dictionary<string, TDUpgradeData>();
			
			m_DataList.ForEach(p => {
				// When two rows share an upgradeName, the one earlier in load order wins.
				if(!m_DictDataByKey.ContainsKey(p.upgradeName))
				{
					m_DictDataByKey.Add(p.upgradeName, p);
				}
			});
		}

		public static TDUpgradeData GetDataByKey(string key)
		{
			// Returns null for a name with no row.
			return m_DictDataByKey.ContainsKey(key) ? m_DictDataByKey[key] : null;
		}
		
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "upgradeData");

		private static Dictionary<int, TDUpgradeData> m_DataCache = new Dictionary<int, TDUpgradeData>();

		private static List<TDUpgradeData> m_DataList = new List<TDUpgradeData>();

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

			var arrayFieldIndex = dataR.GetFieldIndex (TDUpgradeData.GetFieldHeadIndex ());

			for (int i = 0; i < rowCount; i++)
			{
				TDUpgradeData memberInstance = new TDUpgradeData ();
				
				memberInstance.ReadRow (dataR, arrayFieldIndex);

				OnAddRow (memberInstance);
				// Reset fills PriceFloats, so each stored row has its prices parsed by the time
				// Parse finishes.
				memberInstance.Reset ();
				CompleteRowAdd (memberInstance);
			}
			
			Log.i (string.Format ("Parse Success {0}", "TDUpgradeData"));
		}

		private static void OnAddRow(TDUpgradeData memberInstance)
		{
			int key = memberInstance.id;
			
			// A repeated id keeps the first row; the later one is logged and never reaches the
			// list or the name lookup.
			if (m_DataCache.ContainsKey (key))
			{
				Log.e (string.Format ("Invaild,  {0}Table Id already exists {1}", "TDUpgradeData", key));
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
		public static List<TDUpgradeData> dataList
		{
			get
			{
				return m_DataList;
			}
		}

		/// <summary>
		/// Logs a warning and returns null when no row has the id.
		/// </summary>
		public static TDUpgradeData GetData(int key)
		{
			if (m_DataCache.ContainsKey (key))
			{
				return m_DataCache[key];
			}
			
			Log.w (string.Format ("Can't find key {0} in {1}", key, "TDUpgradeData"));
			return null;
		}
	}
}
