/*
 * Holds one row of the quest table. The table class builds a column map from GetFieldHeadIndex,
 * and ReadRow uses it to store each cell of the current row in the matching private field. The
 * getters then expose those values read-only.
 */
using System.Collections.Generic;

using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
	public class TDQuest
	{
		private EInt m_Id = 0;
		
		private EInt m_Tag = 0;
		
		private string m_Title;
		
		private string m_Desc;
		
		private string m_Handler;
		
		private EInt m_NeedNew = 0;
		
		private string m_QuestGoal;
		
		private string m_RewardType;
		
		private string m_RewardValue;
		
		public TDQuest()
		{	
		}
		
		/// <summary>
		/// Has no work to do; the table still calls it after each row.
		/// </summary>
		public void Reset()
		{
		}
		
		
		public int id
		{
			get
			{
				return m_Id;
			}
		}
		
		/// <summary>
		/// TDQuestTable sorts quests by this value: below zero is a repeat quest, zero or above is
		/// a main quest.
		/// </summary>
		public int tag
		{
			get
			{
				return m_Tag;
			}
		}
		
		public string title
		{
			get
			{
				return m_Title;
			}
		}
		
		public string desc
		{
			get
			{
				return m_Desc;
			}
		}
		
		public string handler
		{
			get
			{
				return m_Handler;
			}
		}
		
		public int needNew
		{
			get
			{
				return m_NeedNew;
			}
		}
		
		public string questGoal
		{
			get
			{
				return m_QuestGoal;
			}
		}
		
		public string rewardType
		{
			get
			{
				return m_RewardType;
			}
		}
		
		public string rewardValue
		{
			get
			{
				return m_RewardValue;
			}
		}
		
		public void ReadRow(DataStreamReader dataR, int[] filedIndex)
		{
			int fieldIndex = 0;

			while (true)
			{
				// MoreFieldOnRow gives the index of the next column on the row, or -1 when the row
				// is done.
				fieldIndex = dataR.MoreFieldOnRow ();

				if (fieldIndex == -1)
				{
					break;
				}

				// A column whose mapped number matches no case falls to default, and no value is
				// read for it here.
				switch (filedIndex[fieldIndex])
				{
					case 0:
						m_Id = dataR.ReadInt ();
						break;
					case 1:
						m_Tag = dataR.ReadInt ();
						break;
					case 2:
						m_Title = dataR.ReadString ();
						break;
					case 3:
						m_Desc = dataR.ReadString ();
						break;
					case 4:
						m_Handler = dataR.ReadString ();
						break;
					case 5:
						m_NeedNew = dataR.ReadInt ();
						break;
					case 6:
						m_QuestGoal = dataR.ReadString ();
						break;
					case 7:
						m_RewardType = dataR.ReadString ();
						break;
					case 8:
						m_RewardValue = dataR.ReadString ();
						break;
					default:
						break;
				}
			}
		}
		
		public static Dictionary<string, int> GetFieldHeadIndex()
		{
			// Header names must match the file's column headers, and each number must match a case
			// in ReadRow.
			Dictionary<string, int> rs = new Dictionary<string, int>(9);

			rs.Add("Id", 0);
			rs.Add("Tag", 1);
			rs.Add("Title", 2);
			rs.Add("Desc", 3);
			rs.Add("Handler", 4);
			rs.Add("NeedNew", 5);
			rs.Add("QuestGoal", 6);
			rs.Add("RewardType", 7);
			rs.Add("RewardValue", 8);

			return rs;
		}
	}
}
