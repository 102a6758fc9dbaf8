/*
 * Holds the raw column values of one crew row and fills them from the table reader. ReadRow pulls
 * each field on the current row and uses the column-to-code array built from GetFieldHeadIndex to
 * pick the member that receives it. The switch therefore follows the code, not the column
 * position. Numeric columns are kept in EInt and EFloat members and handed out as int and float.
 * Text columns stay as strings that TDCrew.Reset parses further.
 */
using UnityEngine;
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game
{
    public partial class TDCrew {

        /// <summary>
        /// Serves as the key in TDCrewTable; rows repeating an id after the first are dropped
        /// there.
        /// </summary>
        EInt m_Id = 0;
        public int id
        {
            get { return m_Id; }
        }
        string m_Name;
        public string name
        {
            get { return m_Name; }
        }
        /// <summary>
        /// Raw text with "#" as separator, which Reset splits into the unlock level and experience
        /// value.
        /// </summary>
        string m_Unlock_map;
        public string unlock_map
        {
            get { return m_Unlock_map; }
        }
        string m_SkillId;
        public string skillId
        {
            get { return m_SkillId; }
        }
        string m_SkillBaseVal;
        public string skillBaseVal
        {
            get { return m_SkillBaseVal; }
        }
        string m_SkillAddVal;
        public string skillAddVal
        {
            get { return m_SkillAddVal; }
        }
        EInt m_FormulaId = 0;
        public int formulaId
        {
            get { return m_FormulaId; }
        }
        string m_PriceParam;
        public string priceParam
        {
            get { return m_PriceParam; }
        }
        EFloat m_BaseData = 0f;
        public float baseData
        {
            get { return m_BaseData; }
        }
        EFloat m_UpData = 0f;
        public float upData
        {
            get { return m_UpData; }
        }
        EInt m_LvlLimit = 0;
        public int lvlLimit
        {
            get { return m_LvlLimit; }
        }
        EInt m_Des1 = 0;
        public int des1
        {
            get { return m_Des1; }
        }
        EInt m_Des2 = 0;
        public int des2
        {
            get { return m_Des2; }
        }
        string m_CrewIcon;
        public string crewIcon
        {
            get { return m_CrewIcon; }
        }
        string m_Animation;
        public string animation
        {
            get { return m_Animation; }
        }

        /// <summary>
        /// MoreFieldOnRow returns the next column position or -1 at the end of the row; filedIndex
        /// turns that position into one of the codes below.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex) {
            int colIndex = 0;
            while((colIndex = dataR.MoreFieldOnRow()) != -1){
                // Codes outside 0 to 14 match no case, so such a column sets nothing.
                switch (filedIndex[colIndex]) {
                    case 0:
                        m_Id = dataR.ReadInt();
                        break;
                    case 1:
                        m_Name = dataR.ReadString();
                        break;
                    case 2:
                        m_Unlock_map = dataR.ReadString();
                        break;
                    case 3:
                        m_SkillId = dataR.ReadString();
                        break;
                    case 4:
                        m_SkillBaseVal = dataR.ReadString();
                        break;
                    case 5:
                        m_SkillAddVal = dataR.ReadString();
                        break;
                    case 6:
                        m_FormulaId = dataR.ReadInt();
                        break;
                    case 7:
                        m_PriceParam = dataR.ReadString();
                        break;
                    case 8:
                        m_BaseData = dataR.ReadFloat();
                        break;
                    case 9:
                        m_UpData = dataR.ReadFloat();
                        break;
                    case 10:
                        m_LvlLimit = dataR.ReadInt();
                        break;
                    case 11:
                        m_Des1 = dataR.ReadInt();
                        break;
                    case 12:
                        m_Des2 = dataR.ReadInt();
                        break;
                    case 13:
                        m_CrewIcon = dataR.ReadString();
                        break;
                    case 14:
                        m_Animation = dataR.ReadString();
                        break;
                }
            }
        }

        /// <summary>
        /// The codes here are the case labels in ReadRow, so adding a column means adding both an
        /// entry and a case with the same code. formulaId is registered under the key "Formulald"
        /// exactly as written.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> fieldHeadDic = new Dictionary<string, int>(15);
            fieldHeadDic.Add("Id", 0);
            fieldHeadDic.Add("Name", 1);
            fieldHeadDic.Add("Unlock_map", 2);
            fieldHeadDic.Add("SkillId", 3);
            fieldHeadDic.Add("SkillBaseVal", 4);
            fieldHeadDic.Add("SkillAddVal", 5);
            fieldHeadDic.Add("Formulald", 6);
            fieldHeadDic.Add("PriceParam", 7);
            fieldHeadDic.Add("BaseData", 8);
            fieldHeadDic.Add("UpData", 9);
            fieldHeadDic.Add("LvlLimit", 10);
            fieldHeadDic.Add("Des1", 11);
            fieldHeadDic.Add("Des2", 12);
            fieldHeadDic.Add("CrewIcon", 13);
            fieldHeadDic.Add("Animation", 14);
            return fieldHeadDic;
        }

    }
}
