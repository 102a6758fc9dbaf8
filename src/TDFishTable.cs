/*
 * Loads the "Fish" table into an id dictionary and a full list, and also groups fish by fishType
 * into common, rare and epic lists. Parse clears all five collections before reading. It then
 * files each row by id and, only for the row actually stored under that id, by type. GetListByType
 * picks one of the three grouped lists for an archive type.
 */
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game {
    public static class TDFishTable {
        static List<TDFish> commonList = new List<TDFish>();
        public static List<TDFish> CommonList
        {
            get { return commonList; }
        }

        static List<TDFish> rareList = new List<TDFish>();
        public static List<TDFish> RareList
        {
            get { return rareList; }
        }

        static List<TDFish> epicList = new List<TDFish>();
        public static List<TDFish> EpicList
        {
            get { return epicList; }
        }

        static void CompleteRowAdd(TDFish tdData) {
            // Only types 1, 2 and 3 are grouped; a fish with any other type is still in dataList
            // but in none of these lists.
            if (tdData.fishType.Equals(1)) {
                commonList.Add(tdData);
            } else if (tdData.fishType.Equals(2)) {
                rareList.Add(tdData);
            } else if (tdData.fishType.Equals(3)) {
                epicList.Add(tdData);
            }
        }

        /// <summary>
        /// Returns the live list, so its contents change on the next Parse; any archive type other
        /// than Common, Rare or Epic gives null.
        /// </summary>
        public static List<TDFish> GetListByType(ArchivePanel.ArchiveType type) {
            if (type == ArchivePanel.ArchiveType.Common) {
                return commonList;
            } else if (type == ArchivePanel.ArchiveType.Rare) {
                return rareList;
            } else if (type == ArchivePanel.ArchiveType.Epic) {
                return epicList;
            }
            return null;
        }

        static TDTableMetaData m_MetaData = new Qarth.TDTableMetaData(Parse, "Fish");
        static Dictionary<int, TDFish> m_DataCache = new Dictionary<int, TDFish>();

        static List<TDFish> m_DataList = new List<TDFish>();
        
        public static TDTableMetaData metaData{
             get {return m_MetaData;}
        }
        public static void Parse(byte[] fileData) {
            m_DataCache.Clear();
            m_DataList.Clear();
            // The grouped lists must be cleared here as well, otherwise a reload would add every
            // fish to them a second time.
            commonList.Clear();
            rareList.Clear();
            epicList.Clear();
            DataStreamReader reader = new DataStreamReader(fileData);
            int rows = reader.GetRowCount();
            int[] indexArray = reader.GetFieldIndex(TDFish.GetFieldHeadIndex());
            for (int i = 0; i < rows; i++) {
                TDFish TDFishIns = new TDFish();
                TDFishIns.ReadRow(reader, indexArray);
                OnAddRow(TDFishIns);

                TDFishIns.Reset();
                // A duplicate id was not stored by OnAddRow, so the cache still holds the earlier
                // fish. Comparing references keeps the duplicate out of the grouped lists too.
                // Example: two rows with id 5 and type 1 put only the first into commonList.
                if (m_DataCache[TDFishIns.id] == TDFishIns) {
                    CompleteRowAdd(TDFishIns);
                }
            }
            Qarth.Log.i(string.Format("Parse Success TDFish"));
        }
         static void OnAddRow(TDFish memberInstance) {
            int InstanceKey = memberInstance.id;
            if (m_DataCache.ContainsKey(InstanceKey)) {
                Qarth.Log.e(string.Format("Invaild,  TDFishTable Id already exists {0}", InstanceKey));
                return;
            }
            m_DataCache.Add(InstanceKey, memberInstance);
            m_DataList.Add(memberInstance);
        }
         public static void Reload(byte[] fileData) {
            Parse(fileData);
         }
         public static int count {
        	get {return m_DataCache.Count;}
	     }
         public static List<TDFish> dataList {
             get { return m_DataList; }
         }
         public static TDFish GetData(int key) {
             if (m_DataCache.ContainsKey(key)) {
                 return m_DataCache[key];
             }
             Qarth.Log.w(string.Format("Can't find key {0} in TDFish", key));
             return null;
         }


    }
}
