/*
 * Loads the quest table and files its rows by id for GetData. Once InitQuest has run, it also
 * splits them by tag into repeat quests and main quests. Parse clears and refills the id cache and
 * the list but leaves the two split dictionaries alone. InitQuest must therefore be called after
 * Parse, and again after Reload, before the quest lookups are used.
 */
using System.Collections.Generic;

using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
	public static class TDQuestTable
	{
		/// <summary>
		/// Both split dictionaries are null until InitQuest runs, so GetRepeatQuest, GetMainQuest
		/// and GetCurMainQuest throw NullReferenceException before then.
		/// </summary>
		static Dictionary<int, TDQuest> m_RepeatQuestDict;

		static Dictionary<int, TDQuest> m_MainQuestDict;

		public static Dictionary<int, TDQuest> RepeatQuestDict
		{
			get { return m_RepeatQuestDict; }
		}

		public static Dictionary<int, TDQuest> MainQuestDict
		{
			get { return m_MainQuestDict; }
		}

		static void CompleteRowAdd(TDQuest tdData)
		{
			
		}
        
		public static void InitQuest()
		{
			m_MainQuestDict = new Dictionary<int, TDQuest>();
			m_RepeatQuestDict = new Dictionary<int, TDQuest>();

			m_DataList.ForEach(p =>
			{
				// A tag of -1 makes a repeat quest; a tag of 0 or above makes a main quest.
				if (p.tag < 0)
				{
					if (!m_RepeatQuestDict.ContainsKey(p.id))
					{
						m_RepeatQuestDict.Add(p.id, p);
					}
				}
				else
				{
					if (!m_MainQuestDict.ContainsKey(p.id))
					{
						m_MainQuestDict.Add(p.id, p);
					}
				}
			});
		}

		public static TDQuest GetRepeatQuest(int id)
		{
			return m_RepeatQuestDict.ContainsKey(id) ? m_RepeatQuestDict[id] : null;
		}

		public static TDQuest GetMainQuest(int id)
		{
			return m_MainQuestDict.ContainsKey(id) ? m_MainQuestDict[id] : null;
		}

		/// <summary>
		/// Compares the argument with each main quest's tag, not its id, and returns the first
		/// match in dictionary order, or null.
		/// </summary>
		public static TDQuest GetCurMainQuest(int id)
		{
			var keys = m_MainQuestDict.Keys;

			foreach (var key in keys)
			{
				if (m_MainQuestDict[key].tag == id)
				{
					return m_MainQuestDict[key];
				}
			}
			
			return null;
		}

		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "quest");

		private static Dictionary<int, TDQuest> m_DataCache = new Dictionary<int, TDQuest>();

		private static List<TDQuest> m_DataList = new List<TDQuest>();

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

			var arrayFieldIndex = dataR.GetFieldIndex (TDQuest.GetFieldHeadIndex ());

			for (int i = 0; i < rowCount; i++)
			{
				TDQuest memberInstance = new TDQuest ();
				
				memberInstance.ReadRow (dataR, arrayFieldIndex);

				OnAddRow (memberInstance);
				memberInstance.Reset ();
				CompleteRowAdd (memberInstance);
			}
			
			Log.i (string.Format ("Parse Success {0}", "TDQuest"));
		}

		private static void OnAddRow(TDQuest memberInstance)
		{
			int key = memberInstance.id;
			
			if (m_DataCache.ContainsKey (key))
			{
				// Later rows with a repeated id are dropped, so the list and the split
				// dictionaries never see them.
				Log.e (string.Format ("Invaild,  {0}Table Id already exists {1}", "TDQuest", key));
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
		public static List<TDQuest> dataList
		{
			// Returns the live list that Parse clears and InitQuest reads.
			get
			{
				return m_DataList;
			}
		}

		public static TDQuest GetData(int key)
		{
			if (m_DataCache.ContainsKey (key))
			{
				return m_DataCache[key];
			}
			
			Log.w (string.Format ("Can't find key {0} in {1}", key, "TDQuest"));
			return null;
		}
	}
}
