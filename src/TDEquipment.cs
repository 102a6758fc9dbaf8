/*
 * Holds one equipment row. ReadRow fills the raw columns by code, and Reset then turns the three
 * skill strings into int lists exposed through SkillList, SkillBaseList and SkillAddList. The
 * codes from GetFieldHeadIndex are the same ones ReadRow switches on, so the two define the row
 * layout together.
 */
using System.Collections.Generic;
using UnityEngine;
using Qarth;


namespace SydaTia.Game {
    public class TDEquipment {
        EInt m_Id = 0;
        public int id{
        	get{return m_Id;}
        }
        string m_EquipName;
        public string equipName{
        	get{return m_EquipName;}
        }
        string m_EquipIcon;
        public string equipIcon{
        	get{return m_EquipIcon;}
        }
        EInt m_EquipQua = 0;
        public int equipQua{
        	get{return m_EquipQua;}
        }
        string m_EquipDes;
        public string equipDes{
        	get{return m_EquipDes;}
        }
        string m_SkillId;
        public string skillId{
        	get{return m_SkillId;}
        }
        string m_SkillBaseVal;
        public string skillBaseVal{
        	get{return m_SkillBaseVal;}
        }
        string m_SkillAddVal;
        public string skillAddVal{
        	get{return m_SkillAddVal;}
        }
        /// <summary>
        /// formulaId, baseData, upData and lvlLimit are read as plain numbers and not processed
        /// further in this class.
        /// </summary>
        EInt m_FormulaId = 0;
        public int formulaId{
        	get{return m_FormulaId;}
        }
        /// <summary>
        /// priceParam stays a raw string here; unlike TDCrew, Reset does not split it.
        /// </summary>
        string m_PriceParam;
        public string priceParam{
        	get{return m_PriceParam;}
        }
        EFloat m_BaseData = 0f;
        public float baseData{
        	get{return m_BaseData;}
        }
        EFloat m_UpData = 0f;
        public float upData{
        	get{return m_UpData;}
        }
        EInt m_LvlLimit = 0;
        public int lvlLimit{
        	get{return m_LvlLimit;}
        }

        /// <summary>
        /// Each list stays null until Reset runs, and stays null when its source string is empty.
        /// </summary>
        List<int> m_SkillList;
		List<int> m_SkillBaseList;
		List<int> m_SkillAddList;

		public List<int> SkillList {
			get { return m_SkillList; }
		}

		public List<int> SkillBaseList {
			get { return m_SkillBaseList; }
		}

		public List<int> SkillAddList {
			get { return m_SkillAddList; }
		}

        /// <summary>
        /// Must run after ReadRow, since it reads the skill strings that ReadRow sets.
        /// </summary>
        public void Reset() {
            ExtractSkill();
            ExtractSkillBase();
            ExtractSkillAdd();
       }

        void ExtractSkill() {
			// A null or empty skillId leaves SkillList null instead of an empty list, so callers
			// should test for null.
			if (string.IsNullOrEmpty(skillId))
				return;

			// "#" is the separator passed for all three skill strings.
			m_SkillList = Helper.String2ListInt(skillId, "#");
		}

		void ExtractSkillBase() {
			if (string.IsNullOrEmpty(skillBaseVal))
				return;

			m_SkillBaseList = Helper.String2ListInt(skillBaseVal, "#");
		}

		void ExtractSkillAdd() {
			if (string.IsNullOrEmpty(skillAddVal))
				return;

			m_SkillAddList = Helper.String2ListInt(skillAddVal, "#");
		}

        /// <summary>
        /// Each column position from MoreFieldOnRow is translated through filedIndex to a code, so
        /// the case chosen depends on the header mapping, not on column order.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex) {
            int colIndex = 0;
            while((colIndex = dataR.MoreFieldOnRow()) != -1){
                switch (filedIndex[colIndex]) {
                    case 0:
                        m_Id = dataR.ReadInt ();
                        break;
                    case 1:
                        m_EquipName = dataR.ReadString ();
                        break;
                    case 2:
                        m_EquipIcon = dataR.ReadString ();
                        break;
                    case 3:
                        m_EquipQua = dataR.ReadInt ();
                        break;
                    case 4:
                        m_EquipDes = dataR.ReadString ();
                        break;
                    case 5:
                        m_SkillId = dataR.ReadString ();
                        break;
                    case 6:
                        m_SkillBaseVal = dataR.ReadString ();
                        break;
                    case 7:
                        m_SkillAddVal = dataR.ReadString ();
                        break;
                    case 8:
                        m_FormulaId = dataR.ReadInt ();
                        break;
                    case 9:
                        m_PriceParam = dataR.ReadString ();
                        break;
                    case 10:
                        m_BaseData = dataR.ReadFloat ();
                        break;
                    case 11:
                        m_UpData = dataR.ReadFloat ();
                        break;
                    case 12:
                        m_LvlLimit = dataR.ReadInt ();
                        break;
                    // Codes beyond 12 set nothing.
                    default:
                        break;
                }
           }
        }

        /// <summary>
        /// Thirteen entries, codes 0 to 12, matching the cases in ReadRow; formulaId is registered
        /// under "Formulald" exactly as written.
        /// </summary>
        public static  Dictionary<string, int> GetFieldHeadIndex() {
            Dictionary<string, int> fieldHeadDic = new Dictionary<string, int>(13);
            fieldHeadDic.Add("Id", 0);
            fieldHeadDic.Add("EquipName", 1);
            fieldHeadDic.Add("EquipIcon", 2);
            fieldHeadDic.Add("EquipQua", 3);
            fieldHeadDic.Add("EquipDes", 4);
            fieldHeadDic.Add("SkillId", 5);
            fieldHeadDic.Add("SkillBaseVal", 6);
            fieldHeadDic.Add("SkillAddVal", 7);
            fieldHeadDic.Add("Formulald", 8);
            fieldHeadDic.Add("PriceParam", 9);
            fieldHeadDic.Add("BaseData", 10);
            fieldHeadDic.Add("UpData", 11);
            fieldHeadDic.Add("LvlLimit", 12);
            return fieldHeadDic;
        }
    }

}
