/*
 * Holds one row of the upgrade data table. ReadRow fills the fields from the current row through
 * the column map from GetFieldHeadIndex. Reset, which the table calls right after, turns the
 * '|'-separated PriceParam text into the BigInteger array PriceFloats.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
	public class TDUpgradeData
	{
		private EInt m_Id = 0;
		
		private string m_UpgradeName;
		
		private string m_EffType;
		
		private EInt m_FormulaId = 0;
		
		private string m_PriceParam;

		/// <summary>
		/// Null until Reset runs, and stays null when PriceParam is empty.
		/// </summary>
		private BigInteger[] m_PriceFloats;
		
		private EFloat m_BaseData = 0;
		
		private EFloat m_UpData = 0;
		
		private EInt m_LvlLimit = 0;

		public BigInteger[] PriceFloats
		{
			get { return m_PriceFloats; }
		}

		public TDUpgradeData()
		{	
		}

		public void Reset()
		{
			ExtractPrice();
		}

		/// <summary>
		/// A PriceParam of "10|2|5" yields three entries, 10, 2 and 5, in that order; a text with
		/// no '|' yields one entry.
		/// </summary>
		void ExtractPrice()
		{
			if (string.IsNullOrEmpty(priceParam))
			{
				return;
			}
			
			var splitArr = priceParam.Split('|');
			// A new array is made on each call, so calling Reset again rebuilds it from the
			// current PriceParam.
			m_PriceFloats = new BigInteger[splitArr.Length];
			for (int i = 0; i < splitArr.Length; i++)
			{
				m_PriceFloats[i] = new BigInteger(splitArr[i]);
			}
		}
		
		
		public int id
		{
			get
			{
				return m_Id;
			}
		}
		
		public string upgradeName
		{
			get
			{
				return m_UpgradeName;
			}
		}
		
		public string effType
		{
			get
			{
				return m_EffType;
			}
		}
		
		public int formulaId
		{
			get
			{
				return m_FormulaId;
			}
		}
		
		public string priceParam
		{
			get
			{
				return m_PriceParam;
			}
		}
		
		public float baseData
		{
			get
			{
				return m_BaseData;
			}
		}
		
		public float upData
		{
			get
			{
				return m_UpData;
			}
		}
		
		public int lvlLimit
		{
			get
			{
				return m_LvlLimit;
			}
		}
		
		public void ReadRow(DataStreamReader dataR, int[] filedIndex)
		{
			int fieldIndex = 0;

			while (true)
			{
				// Each pass gets the next column index on the row, or -1 when the row ends.
				fieldIndex = dataR.MoreFieldOnRow ();

				if (fieldIndex == -1)
				{
					break;
				}

				switch (filedIndex[fieldIndex])
				{
					case 0:
						m_Id = dataR.ReadInt ();
						break;
					case 1:
						m_UpgradeName = dataR.ReadString ();
						break;
					case 2:
						m_EffType = dataR.ReadString ();
						break;
					case 3:
						m_FormulaId = dataR.ReadInt ();
						break;
					case 4:
						m_PriceParam = dataR.ReadString ();
						break;
					case 5:
						m_BaseData = dataR.ReadFloat ();
						break;
					case 6:
						m_UpData = dataR.ReadFloat ();
						break;
					case 7:
						m_LvlLimit = dataR.ReadInt ();
						break;
					default:
						break;
				}
			}
		}
		
		public static Dictionary<string, int> GetFieldHeadIndex()
		{
			// The numbers here must match the cases in ReadRow, and the names must match the
			// file's column headers.
			Dictionary<string, int> rs = new Dictionary<string, int>(8);

			rs.Add("Id", 0);
			rs.Add("UpgradeName", 1);
			rs.Add("EffType", 2);
			rs.Add("FormulaId", 3);
			rs.Add("PriceParam", 4);
			rs.Add("BaseData", 5);
			rs.Add("UpData", 6);
			rs.Add("LvlLimit", 7);

			return rs;
		}
	}
}
