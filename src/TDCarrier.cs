/*
 * Holds one parsed row of the Carrier table. GetFieldHeadIndex maps each header name to a slot
 * number, and a reader turns that map into the per-column array passed to ReadRow, as
 * TDPurchaseTable.Parse does with GetFieldIndex. ReadRow then reads each cell of the row into the
 * field for its slot, so the table's columns may come in any order. Ids and prices are held as
 * EInt and come out as plain ints through the getters.
 */
using System.Collections.Generic;
using UnityEngine;
using Qarth;


namespace SydaTia.Game {
    /// <summary>
    /// One row of the "Carrier" table: a boat's skeleton data, the cat's place on it (x,y,z,rotation)
    /// and the unlock price.
    /// </summary>
    public class TDCarrier {
        EInt m_Id = 0;
        public int id{
        	get{return m_Id;}
        }
        string m_CarrierRes;
        public string carrierRes{
        	get{return m_CarrierRes;}
        }
        string m_CarrierPos;
        public string carrierPos{
        	get{return m_CarrierPos;}
        }
        EInt m_Unlock = 0;
        public int unlock{
        	get{return m_Unlock;}
        }

        public void Reset() {
       
       }

        public void ReadRow(DataStreamReader dataR, int[] filedIndex) {
            int colIndex = 0;
            // MoreFieldOnRow gives the next cell's column position and -1 at the end of the row.
            while((colIndex = dataR.MoreFieldOnRow()) != -1){
                // The slot numbers here must match the ones GetFieldHeadIndex assigns.
                switch (filedIndex[colIndex]) {
                    case 0:
                        m_Id = dataR.ReadInt ();
                        break;
                    case 1:
                        m_CarrierRes = dataR.ReadString ();
                        break;
                    case 2:
                        m_CarrierPos = dataR.ReadString ();
                        break;
                    case 3:
                        m_Unlock = dataR.ReadInt ();
                        break;
                    default:
                        break;
                }
           }
        }

        public static  Dictionary<string, int> GetFieldHeadIndex() {
            Dictionary<string, int> fieldHeadDic = new Dictionary<string, int>(4);
            fieldHeadDic.Add("Id", 0);
            fieldHeadDic.Add("CarrierRes", 1);
            fieldHeadDic.Add("CarrierPos", 2);
            fieldHeadDic.Add("Unlock", 3);
            return fieldHeadDic;
        }
    }
}
