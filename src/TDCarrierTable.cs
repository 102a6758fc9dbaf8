/*
 * Loads the "Carrier" data table into memory and serves lookups by id. Parse rebuilds two static
 * collections from raw file bytes: a dictionary keyed by id and a list in row order. Reload
 * reaches the same rebuild. count, dataList and GetData read whatever the last Parse left behind.
 */
using UnityEngine;
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game {
    public static class TDCarrierTable {
        /// <summary>
        /// Binds Parse to the name "Carrier"; metaData exposes this pairing to callers.
        /// </summary>
        static Qarth.TDTableMetaData m_MetaData = new Qarth.TDTableMetaData(Parse, "Carrier");
        static Dictionary<int, TDCarrier> m_DataCache = new Dictionary<int, TDCarrier>();

        static List<TDCarrier> m_DataList = new List<TDCarrier>();
         static void CompleteRowAdd(TDCarrier tdData){
        }
        public static Qarth.TDTableMetaData metaData{
             get {return m_MetaData;}
        }
        public static void Parse(byte[] fileData) {
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader reader = new DataStreamReader(fileData);
            int rows = reader.GetRowCount();
            int[] indexArray = reader.GetFieldIndex(TDCarrier.GetFieldHeadIndex());
            for (int i = 0; i < rows; i++) {
                TDCarrier TDCarrierIns = new TDCarrier();
                // ReadRow must come before OnAddRow because the row's id is the dictionary key.
                TDCarrierIns.ReadRow(reader, indexArray);
                OnAddRow(TDCarrierIns);

                // Reset runs on every row, including one whose id was just rejected as a
                // duplicate.
                TDCarrierIns.Reset();
                CompleteRowAdd(TDCarrierIns);
            }
            Qarth.Log.i(string.Format("Parse Success TDCarrier"));
        }
         static void OnAddRow(TDCarrier memberInstance) {
            int InstanceKey = memberInstance.id;
            // A repeated id keeps the first row and logs an error; the later row is left out of
            // both the dictionary and the list.
            if (m_DataCache.ContainsKey(InstanceKey)) {
                Qarth.Log.e(string.Format("Invaild,  TDCarrierTable Id already exists {0}", InstanceKey));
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
         public static List<TDCarrier> dataList {
             get { return m_DataList; }
         }
         public static TDCarrier GetData(int key) {
             if (m_DataCache.ContainsKey(key)) {
                 return m_DataCache[key];
             }
             Qarth.Log.w(string.Format("Can't find key {0} in TDCarrier", key));
             return null;
         }


    }

}
