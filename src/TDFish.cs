/*
 * Holds one fish row read from the fish table. ReadRow assigns each column to a member by the code
 * that GetFieldHeadIndex gave its header. Reset does nothing, so every value is kept exactly as
 * read. TDFishTable uses fishType to sort fish into common, rare and epic lists.
 */
using System.Collections.Generic;
using UnityEngine;
using Qarth;


namespace SydaTia.Game {
    public class TDFish {
        /// <summary>
        /// Key for TDFishTable lookups and for its duplicate check.
        /// </summary>
        EInt m_Id = 0;
        public int id{
        	get{return m_Id;}
        }
        string m_FishName;
        public string fishName{
        	get{return m_FishName;}
        }
        string m_FishDes;
        public string fishDes{
        	get{return m_FishDes;}
        }
        string m_FishIcon;
        public string fishIcon{
        	get{return m_FishIcon;}
        }
        string m_FishAnimation;
        public string fishAnimation{
        	get{return m_FishAnimation;}
        }
        string m_FishShadow;
        public string fishShadow{
        	get{return m_FishShadow;}
        }
        /// <summary>
        /// TDFishTable files 1 as common, 2 as rare and 3 as epic; any other value appears only in
        /// the full list.
        /// </summary>
        EInt m_FishType = 0;
        public int fishType{
        	get{return m_FishType;}
        }
        /// <summary>
        /// fishValue and fishExp are kept as strings; nothing here parses them.
        /// </summary>
        string m_FishValue;
        public string fishValue{
        	get{return m_FishValue;}
        }
        string m_FishExp;
        public string fishExp{
        	get{return m_FishExp;}
        }
        EInt m_FishHp = 0;
        public int fishHp{
        	get{return m_FishHp;}
        }
        EInt m_FishStar = 0;
        public int fishStar{
        	get{return m_FishStar;}
        }

        /// <summary>
        /// Empty, but TDFishTable.Parse still calls it for every row.
        /// </summary>
        public void Reset() {
       
       }

        /// <summary>
        /// The loop ends when MoreFieldOnRow returns -1. Until then each column position is mapped
        /// through filedIndex to a code, so the member filled depends on the header mapping rather
        /// than the column's place.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex) {
            int colIndex = 0;
            while((colIndex = dataR.MoreFieldOnRow()) != -1){
                switch (filedIndex[colIndex]) {
                    case 0:
                        m_Id = dataR.ReadInt ();
                        break;
                    case 1:
                        m_FishName = dataR.ReadString ();
                        break;
                    case 2:
                        m_FishDes = dataR.ReadString ();
                        break;
                    case 3:
                        m_FishIcon = dataR.ReadString ();
                        break;
                    case 4:
                        m_FishAnimation = dataR.ReadString ();
                        break;
                    case 5:
                        m_FishShadow = dataR.ReadString ();
                        break;
                    case 6:
                        m_FishType = dataR.ReadInt ();
                        break;
                    case 7:
                        m_FishValue = dataR.ReadString ();
                        break;
                    case 8:
                        m_FishExp = dataR.ReadString ();
                        break;
                    case 9:
                        m_FishHp = dataR.ReadInt ();
                        break;
                    case 10:
                        m_FishStar = dataR.ReadInt ();
                        break;
                    // Codes above 10 set nothing.
                    default:
                        break;
                }
           }
        }

        /// <summary>
        /// Eleven entries, codes 0 to 10; each code must keep matching its case in ReadRow.
        /// </summary>
        public static  Dictionary<string, int> GetFieldHeadIndex() {
            Dictionary<string, int> fieldHeadDic = new Dictionary<string, int>(11);
            fieldHeadDic.Add("Id", 0);
            fieldHeadDic.Add("FishName", 1);
            fieldHeadDic.Add("FishDes", 2);
            fieldHeadDic.Add("FishIcon", 3);
            fieldHeadDic.Add("FishAnimation", 4);
            fieldHeadDic.Add("FishShadow", 5);
            fieldHeadDic.Add("FishType", 6);
            fieldHeadDic.Add("FishValue", 7);
            fieldHeadDic.Add("FishExp", 8);
            fieldHeadDic.Add("FishHp", 9);
            fieldHeadDic.Add("FishStar", 10);
            return fieldHeadDic;
        }
    }
}
