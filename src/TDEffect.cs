/*
 * Represents one row of the effect table, holding an id and a text value that ReadRow fills by
 * column code.
 */
using System.Collections.Generic;
using UnityEngine;
using Qarth;


namespace SydaTia.Game {
    public class TDEffect {
        EInt m_Id = 0;
        public int id{
        	get{return m_Id;}
        }
        string m_Text;
        public string text{
        	get{return m_Text;}
        }

        /// <summary>
        /// Nothing to derive, but TDEffectTable still calls it after each row.
        /// </summary>
        public void Reset() {
       
       }

        public void ReadRow(DataStreamReader dataR, int[] filedIndex) {
            int colIndex = 0;
            while((colIndex = dataR.MoreFieldOnRow()) != -1){
                switch (filedIndex[colIndex]) {
                    case 0:
                        m_Id = dataR.ReadInt ();
                        break;
                    case 1:
                        m_Text = dataR.ReadString ();
                        break;
                    // Any code other than 0 or 1 sets nothing.
                    default:
                        break;
                }
           }
        }

        /// <summary>
        /// Codes 0 and 1 must match the case labels in ReadRow.
        /// </summary>
        public static  Dictionary<string, int> GetFieldHeadIndex() {
            Dictionary<string, int> fieldHeadDic = new Dictionary<string, int>(2);
            fieldHeadDic.Add("Id", 0);
            fieldHeadDic.Add("Text", 1);
            return fieldHeadDic;
        }
    }
}
