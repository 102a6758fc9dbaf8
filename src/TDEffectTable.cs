/*
 * Loads the "Effect" table into a dictionary keyed by id plus a list in file order. Parse empties
 * both, reads each row and stores it unless the id is already taken. Reload reruns Parse. GetData,
 * count and dataList read the shared static collections.
 */
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game {
    public static class TDEffectTable {
        /// <summary>
        /// Registers Parse under the name "Effect".
        /// </summary>
        static TDTableMetaData m_MetaData = new Qarth.TDTableMetaData(Parse, "Effect");
        static Dictionary<int, TDEffect> m_DataCache = new Dictionary<int, TDEffect>();

        static List<TDEffect> m_DataList = new List<TDEffect>();
         static void CompleteRowAdd(TDEffect tdData){
        }
        public static Qarth.TDTableMetaData metaData{
             get {return m_MetaData;}
        }
        public static void Parse(byte[] fileData) {
            // Clearing first makes a reload replace the old rows rather than add to them.
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader reader = new DataStreamReader(fileData);
            int rows = reader.GetRowCount();
            int[] indexArray = reader.GetFieldIndex(TDEffect.GetFieldHeadIndex());
            for (int i = 0; i < rows; i++) {
                TDEffect TDEffectIns = new TDEffect();
                TDEffectIns.ReadRow(reader, indexArray);
                // Duplicate ids are rejected here, so a later row with the same id never reaches
                // the collections.
                OnAddRow(TDEffectIns);

                TDEffectIns.Reset();
                CompleteRowAdd(TDEffectIns);
            }
            Qarth.Log.i(string.Format("Parse Success TDEffect"));
        }
         static void OnAddRow(TDEffect memberInstance) {
            int InstanceKey = memberInstance.id;
            if (m_DataCache.ContainsKey(InstanceKey)) {
                Qarth.Log.e(string.Format("Invaild,  TDEffectTable Id already exists {0}", InstanceKey));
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
         public static List<TDEffect> dataList {
             // The same list object is returned each time, so it reflects later reloads, and
             // callers that change it alter the table.
             get { return m_DataList; }
         }
         /// <summary>
         /// Returns null and logs a warning when the id is absent.
         /// </summary>
         public static TDEffect GetData(int key) {
             if (m_DataCache.ContainsKey(key)) {
                 return m_DataCache[key];
             }
             Qarth.Log.w(string.Format("Can't find key {0} in TDEffect", key));
             return null;
         }


    }
}
