/*
 * Loads the "Map" table into a dictionary keyed by map id and a list in file order. Parse empties
 * both, reads every row and files it by id, then lets TDMap.Reset compute its water color. Reload
 * repeats Parse. GetData, count and dataList read the result.
 */
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game {
    public static class TDMapTable {
        static Qarth.TDTableMetaData m_MetaData = new Qarth.TDTableMetaData(Parse, "Map");
        static Dictionary<int, TDMap> m_DataCache = new Dictionary<int, TDMap>();

        static List<TDMap> m_DataList = new List<TDMap>();
         /// <summary>
         /// Empty hook called after each row's Reset; no extra indexing happens for maps.
         /// </summary>
         static void CompleteRowAdd(TDMap tdData){
        }
        public static Qarth.TDTableMetaData metaData{
             get {return m_MetaData;}
        }
        public static void Parse(byte[] fileData) {
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader reader = new DataStreamReader(fileData);
            int rows = reader.GetRowCount();
            int[] indexArray = reader.GetFieldIndex(TDMap.GetFieldHeadIndex());
            for (int i = 0; i < rows; i++) {
                TDMap TDMapIns = new TDMap();
                TDMapIns.ReadRow(reader, indexArray);
                OnAddRow(TDMapIns);

                // Runs after OnAddRow, so WaterColor is computed on the stored instance; a
                // duplicate row gets it too but is not stored.
                TDMapIns.Reset();
                CompleteRowAdd(TDMapIns);
            }
            Qarth.Log.i(string.Format("Parse Success TDMap"));
        }
         static void OnAddRow(TDMap memberInstance) {
            int InstanceKey = memberInstance.id;
            // The first map with a given id wins; later ones only produce an error log.
            if (m_DataCache.ContainsKey(InstanceKey)) {
                Qarth.Log.e(string.Format("Invaild,  TDMapTable Id already exists {0}", InstanceKey));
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
         public static List<TDMap> dataList {
             get { return m_DataList; }
         }
         /// <summary>
         /// Unknown ids return null and log a warning.
         /// </summary>
         public static TDMap GetData(int key) {
             if (m_DataCache.ContainsKey(key)) {
                 return m_DataCache[key];
             }
             Qarth.Log.w(string.Format("Can't find key {0} in TDMap", key));
             return null;
         }


    }

}
