// Replacement for the Qarth framework (its own tables): Language, Const, Purchase from res/tables.
using System.Collections.Generic;

namespace Qarth
{
	public static class TDLanguageTable
	{
		static Dictionary<string, string> m_Texts = new Dictionary<string, string>();
		static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "Language");

		public static TDTableMetaData metaData
		{
			get { return m_MetaData; }
		}

		// The text of key, or the key itself when the table has none.
		public static string Get(string key)
		{
			string text;
			if (key != null && m_Texts.TryGetValue(key, out text))
			{
				return text;
			}
			return key;
		}

		static void Parse(byte[] data)
		{
			m_Texts = ReadPairs(data, "Text");
		}

		internal static Dictionary<string, string> ReadPairs(byte[] data, string valueHead)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			DataStreamReader reader = new DataStreamReader(data);
			Dictionary<string, int> head = new Dictionary<string, int>();
			head.Add("Id", 0);
			head.Add(valueHead, 1);
			int[] index = reader.GetFieldIndex(head);
			int rows = reader.GetRowCount();
			for (int i = 0; i < rows; i++)
			{
				string id = null;
				string value = string.Empty;
				int col;
				while ((col = reader.MoreFieldOnRow()) != -1)
				{
					if (index[col] == 0)
					{
						id = reader.ReadString().Trim();
					}
					else if (index[col] == 1)
					{
						value = reader.ReadString();
					}
				}
				if (!string.IsNullOrEmpty(id))
				{
					result[id] = value;
				}
			}
			return result;
		}
	}

	public static class TDConstTable
	{
		static Dictionary<string, string> m_Values = new Dictionary<string, string>();
		static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "Const");

		public static TDTableMetaData metaData
		{
			get { return m_MetaData; }
		}

		public static int QueryInt(string key, int def)
		{
			string value;
			int result;
			if (m_Values.TryGetValue(key, out value) && int.TryParse(value.Trim(), out result))
			{
				return result;
			}
			return def;
		}

		public static string QueryString(string key, string def)
		{
			string value;
			return m_Values.TryGetValue(key, out value) ? value : def;
		}

		static void Parse(byte[] data)
		{
			m_Values = TDLanguageTable.ReadPairs(data, "Value");
		}
	}

	public class TDPurchase
	{
		public string id;
		public float price;
		public int itemNum;
	}

	public static class TDPurchaseTable
	{
		static Dictionary<string, TDPurchase> m_Data = new Dictionary<string, TDPurchase>();
		static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "Purchase");

		public static TDTableMetaData metaData
		{
			get { return m_MetaData; }
		}

		public static TDPurchase GetData(string id)
		{
			TDPurchase data;
			if (id != null && m_Data.TryGetValue(id, out data))
			{
				return data;
			}
			Log.w(string.Format("Can't find key {0} in TDPurchase", id));
			return null;
		}

		static void Parse(byte[] data)
		{
			m_Data.Clear();
			DataStreamReader reader = new DataStreamReader(data);
			Dictionary<string, int> head = new Dictionary<string, int>();
			head.Add("Id", 0);
			head.Add("Price", 1);
			head.Add("ItemNum", 2);
			int[] index = reader.GetFieldIndex(head);
			int rows = reader.GetRowCount();
			for (int i = 0; i < rows; i++)
			{
				TDPurchase row = new TDPurchase();
				int col;
				while ((col = reader.MoreFieldOnRow()) != -1)
				{
					switch (index[col])
					{
						case 0:
							row.id = reader.ReadString().Trim();
							break;
						case 1:
							row.price = reader.ReadFloat();
							break;
						case 2:
							row.itemNum = reader.ReadInt();
							break;
					}
				}
				if (!string.IsNullOrEmpty(row.id))
				{
					m_Data[row.id] = row;
				}
			}
			Log.i("Parse Success TDPurchase");
		}
	}
}
