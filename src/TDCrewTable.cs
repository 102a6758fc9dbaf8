/*
 * Keeps every crew row from the "Crew" table in memory, indexed by id and in file order. Parse
 * clears both collections and refills them from raw bytes, and Reload simply repeats that. count,
 * dataList and GetData read whatever the last Parse left.
 */
using UnityEngine;
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game {
    public static class TDCrewTable {
        static Qarth.TDTableMetaData m_MetaData = new Qarth.TDTableMetaData(Parse, "Crew");
        static Dictionary<int, TDCrew> m_DataCache = new Dictionary<int, TDCrew>();

        static List<TDCrew> m_DataList = new List<TDCrew>();
         static void CompleteRowAdd(TDCrew tdData){
        }
        public static Qarth.TDTableMetaData metaData{
             get {return m_MetaData;}
        }
        public static void Parse(byte[] fileData) {
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader reader = new DataStreamReader(fileData);
            int rows = reader.GetRowCount();
            int[] indexArray = reader.GetFieldIndex(TDCrew.GetFieldHeadIndex());
            for (int i = 0; i < rows; i++) {
                TDCrew TDCrewIns = new TDCrew();
                // ReadRow runs first so the id is known when OnAddRow files the row.
                TDCrewIns.ReadRow(reader, indexArray);
                OnAddRow(TDCrewIns);

                // Reset builds the crew's parsed lists and unlock values after the row is stored;
                // it also runs for a row rejected as a duplicate.
                TDCrewIns.Reset();
                CompleteRowAdd(TDCrewIns);
            }
            Qarth.Log.i(string.Format("Parse Success TDCrew"));
        }
         static void OnAddRow(TDCrew memberInstance) {
            int InstanceKey = memberInstance.id;
            // On a repeated id the earlier crew stays and the error is logged, so count equals the
            // number of distinct ids.
            if (m_DataCache.ContainsKey(InstanceKey)) {
                Qarth.Log.e(string.Format("Invaild,  TDCrewTable Id already exists {0}", InstanceKey));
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
         public static List<TDCrew> dataList {
             get { return m_DataList; }
         }
         /// <summary>
         /// Missing ids give null with a warning, so callers must check the result.
         /// </summary>
         public static TDCrew GetData(int key) {
             if (m_DataCache.ContainsKey(key)) {
                 return m_DataCache[key];
             }
             Qarth.Log.w(string.Format("Can't find key {0} in TDCrew", key));
             return null;
         }


    }

}
