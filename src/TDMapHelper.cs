/*
 * Holds the raw columns of one map row. ReadRow walks the fields on the current row and stores
 * each in the member chosen by the code from GetFieldHeadIndex. TDMap.Reset later turns mapColor
 * into a Color. The other columns, including the fishId and fishRate strings, stay as read.
 */
using System.Collections.Generic;
using UnityEngine;
using Qarth;


namespace SydaTia.Game {
    public partial class TDMap {
        EInt m_Id = 0;
        public int id{
        	get{return m_Id;}
        }
        string m_MapName;
        public string mapName{
        	get{return m_MapName;}
        }
        string m_MapIcon;
        public string mapIcon{
        	get{return m_MapIcon;}
        }
        /// <summary>
        /// Hex text, optionally wrapped in '#', that TDMap.Reset converts to WaterColor.
        /// </summary>
        string m_MapColor;
        public string mapColor{
        	get{return m_MapColor;}
        }
        EInt m_Unlock = 0;
        public int unlock{
        	get{return m_Unlock;}
        }
        /// <summary>
        /// fishId and fishRate are raw strings; no code in this class splits them.
        /// </summary>
        string m_FishId;
        public string fishId{
        	get{return m_FishId;}
        }
        string m_FishRate;
        public string fishRate{
        	get{return m_FishRate;}
        }
        EFloat m_FishSizeRate = 0f;
        public float fishSizeRate{
        	get{return m_FishSizeRate;}
        }
        EInt m_FishBoss = 0;
        public int fishBoss{
        	get{return m_FishBoss;}
        }

        /// <summary>
        /// MoreFieldOnRow gives the next column position or -1 when the row is done, and filedIndex
        /// maps that position to the case code.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex) {
            int colIndex = 0;
            while((colIndex = dataR.MoreFieldOnRow()) != -1){
                switch (filedIndex[colIndex]) {
                    case 0:
                        m_Id = dataR.ReadInt ();
                        break;
                    case 1:
                        m_MapName = dataR.ReadString ();
                        break;
                    case 2:
                        m_MapIcon = dataR.ReadString ();
                        break;
                    case 3:
                        m_MapColor = dataR.ReadString ();
                        break;
                    case 4:
                        m_Unlock = dataR.ReadInt ();
                        break;
                    case 5:
                        m_FishId = dataR.ReadString ();
                        break;
                    case 6:
                        m_FishRate = dataR.ReadString ();
                        break;
                    case 7:
                        m_FishSizeRate = dataR.ReadFloat ();
                        break;
                    case 8:
                        m_FishBoss = dataR.ReadInt ();
                        break;
                    // Codes above 8 set nothing.
                    default:
                        break;
                }
           }
        }

        /// <summary>
        /// Nine entries, codes 0 to 8, must stay in step with the cases in ReadRow; the order of
        /// the Add calls does not affect which member a column fills.
        /// </summary>
        public static  Dictionary<string, int> GetFieldHeadIndex() {
            Dictionary<string, int> fieldHeadDic = new Dictionary<string, int>(9);
            fieldHeadDic.Add("Id", 0);
            fieldHeadDic.Add("MapName", 1);
            fieldHeadDic.Add("MapIcon", 2);
            fieldHeadDic.Add("MapColor", 3);
            fieldHeadDic.Add("Unlock", 4);
            fieldHeadDic.Add("FishId", 5);
            fieldHeadDic.Add("FishRate", 6);
            fieldHeadDic.Add("FishSizeRate", 7);
            fieldHeadDic.Add("FishBoss", 8);
            return fieldHeadDic;
        }
    }
}
