// Replacement for the Qarth framework (tables): table meta data, the loader of res/tables/<name>.txt, the tab-separated reader.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Qarth
{
	public class TDTableMetaData
	{
		public Action<byte[]> onParse;
		public string fileName;

		public TDTableMetaData(Action<byte[]> parse, string fileName)
		{
			onParse = parse;
			this.fileName = fileName;
		}
	}

	public static class TableLoader
	{
		public static void Load(params TDTableMetaData[] tables)
		{
			string dir = Path.Combine(UnityEngine.Resources.Root, "tables");
			foreach (TDTableMetaData table in tables)
			{
				string path = Path.Combine(dir, table.fileName + ".txt");
				if (!File.Exists(path))
				{
					Log.e("Table file missing: " + path);
					continue;
				}
				table.onParse(File.ReadAllBytes(path));
			}
		}
	}

	// Tab-separated text: a header line, then one row a line.
	public class DataStreamReader
	{
		string[] m_Header;
		List<string[]> m_Rows = new List<string[]>();
		int m_Row = -1;
		int m_Col = -1;

		public DataStreamReader(byte[] data)
		{
			string text = Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
			string[] lines = text.Split('\n');
			foreach (string raw in lines)
			{
				string line = raw.TrimEnd('\r');
				if (line.Trim().Length == 0)
				{
					continue;
				}
				string[] cells = line.Split('\t');
				if (m_Header == null)
				{
					m_Header = cells;
				}
				else
				{
					m_Rows.Add(cells);
				}
			}
			if (m_Header == null)
			{
				m_Header = new string[0];
			}
		}

		public int GetRowCount()
		{
			return m_Rows.Count;
		}

		// For each column of the header: the number the row class gives that name, -1 when it has none.
		public int[] GetFieldIndex(Dictionary<string, int> fieldHead)
		{
			int[] result = new int[m_Header.Length];
			for (int i = 0; i < m_Header.Length; i++)
			{
				int index;
				result[i] = fieldHead.TryGetValue(m_Header[i].Trim(), out index) ? index : -1;
			}
			return result;
		}

		// Next cell of the current row (its column), or -1 at the row's end; the call after that starts the next row.
		public int MoreFieldOnRow()
		{
			if (m_Col < 0)
			{
				m_Row++;
			}
			if (m_Row >= m_Rows.Count)
			{
				return -1;
			}
			m_Col++;
			if (m_Col >= m_Rows[m_Row].Length || m_Col >= m_Header.Length)
			{
				m_Col = -1;
				return -1;
			}
			return m_Col;
		}

		string Cell()
		{
			if (m_Row < 0 || m_Row >= m_Rows.Count || m_Col < 0)
			{
				return string.Empty;
			}
			return m_Rows[m_Row][m_Col];
		}

		public string ReadString()
		{
			return Cell();
		}

		public int ReadInt()
		{
			return (int)ReadLong();
		}

		public long ReadLong()
		{
			string s = Cell().Trim();
			long l;
			if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
			{
				return l;
			}
			double d;
			double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
			return (long)d;
		}

		public float ReadFloat()
		{
			float f;
			float.TryParse(Cell().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out f);
			return f;
		}
	}
}
