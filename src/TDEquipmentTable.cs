/*
 * Holds the rows of the Equipment data table in memory. Parse, reached through the metadata or
 * Reload, empties both caches and reads every row into a TDEquipment. Each row is filed by id in a
 * dictionary and in load order in a list, and GetData and dataList read them back.
 */
using System.Collections.Generic;

using Qarth;

namespace SydaTia.Game
{
	public static class TDEquipmentTable
	{
		/// <summary>
		/// Exposed through metaData so that Parse can be invoked with the file's bytes.
		/// </summary>
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "Equipment");

		private static Dictionary<int, TDEquipment> m_DataCache = new Dictionary<int, TDEquipment>();

		private static List<TDEquipment> m_DataList = new List<TDEquipment>();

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

			// Maps each column of the file to the field number that TDEquipment.ReadRow switches
			// on.
			var arrayFieldIndex = dataR.GetFieldIndex (TDEquipment.GetFieldHeadIndex ());

			for (int i = 0; i < rowCount; i++)
			{
				TDEquipment memberInstance = new TDEquipment ();
				
				memberInstance.ReadRow (dataR, arrayFieldIndex);

				OnAddRow (memberInstance);
				// Reset runs even for a row that OnAddRow rejected.
				memberInstance.Reset ();
				CompleteRowAdd (memberInstance);
			}
			
			Log.i (string.Format ("Parse Success {0}", "TDEquipment"));
		}

		private static void OnAddRow(TDEquipment memberInstance)
		{
			int key = memberInstance.id;
			
			// On a repeated id the first row is kept and later ones are only logged.
			if (m_DataCache.ContainsKey (key))
			{
				Log.e (string.Format ("Invaild,  {0}Table Id already exists {1}", "TDEquipment", key));
				return;
			}
			
			m_DataCache.Add (key, memberInstance);
			m_DataList.Add (memberInstance);
		}

		private static void CompleteRowAdd(TDEquipment tdData)
		{
			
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
		public static List<TDEquipment> dataList
		{
			get
			{
				return m_DataList;
			}
		}

		public static TDEquipment GetData(int key)
		{
			if (m_DataCache.ContainsKey (key))
			{
				return m_DataCache[key];
			}
			
			Log.w (string.Format ("Can't find key {0} in {1}", key, "TDEquipment"));
			return null;
		}
	}
}
