/*
 * Holds one row of the upgrade item table, read cell by cell in ReadRow through the column map
 * that GetFieldHeadIndex defines.
 */
using System.Collections.Generic;

using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
	public class TDUpgradeItem
	{
		private EInt m_Id = 0;
		
		/// <summary>
		/// TDUpgradeItemTable groups items into lists by this value.
		/// </summary>
		private EInt m_BtnId = 0;
		
		private EInt m_LvlLimit = 0;
		
		private string m_KeyName;
		
		private string m_Handler;
		
		private string m_ButtonUpdater;
		
		private string m_Icon;
		
		public TDUpgradeItem()
		{	
		}
		
		/// <summary>
		/// Empty; the table still calls it once per row after ReadRow.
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
		
		public int btnId
		{
			get
			{
				return m_BtnId;
			}
		}
		
		public int lvlLimit
		{
			get
			{
				return m_LvlLimit;
			}
		}
		
		public string keyName
		{
			get
			{
				return m_KeyName;
			}
		}
		
		public string handler
		{
			get
			{
				return m_Handler;
			}
		}
		
		public string buttonUpdater
		{
			get
			{
				return m_ButtonUpdater;
			}
		}
		
		public string icon
		{
			get
			{
				return m_Icon;
			}
		}
		
		public void ReadRow(DataStreamReader dataR, int[] filedIndex)
		{
			int fieldIndex = 0;

			while (true)
			{
				// Returns the next column index on the row, or -1 at its end; the map then picks
				// the field.
				fieldIndex = dataR.MoreFieldOnRow ();

				if (fieldIndex == -1)
				{
					break;
				}

				// A mapped value outside 0 to 6 matches no case, so no value is read for that
				// column here.
				switch (filedIndex[fieldIndex])
				{
					case 0:
						m_Id = dataR.ReadInt ();
						break;
					case 1:
						m_BtnId = dataR.ReadInt ();
						break;
					case 2:
						m_LvlLimit = dataR.ReadInt ();
						break;
					case 3:
						m_KeyName = dataR.ReadString ();
						break;
					case 4:
						m_Handler = dataR.ReadString ();
						break;
					case 5:
						m_ButtonUpdater = dataR.ReadString ();
						break;
					case 6:
						m_Icon = dataR.ReadString ();
						break;
					default:
						break;
				}
			}
		}
		
		public static Dictionary<string, int> GetFieldHeadIndex()
		{
			// Numbers must match ReadRow's cases, and names must match the file's column headers.
			Dictionary<string, int> rs = new Dictionary<string, int>(7);

			rs.Add("Id", 0);
			rs.Add("BtnId", 1);
			rs.Add("LvlLimit", 2);
			rs.Add("KeyName", 3);
			rs.Add("Handler", 4);
			rs.Add("ButtonUpdater", 5);
			rs.Add("Icon", 6);

			return rs;
		}
	}
}
