// Replacement for the Qarth framework (ResLoader): loads through Resources.
using UnityEngine;

namespace Qarth
{
	public class ResLoader
	{
		string m_Name;

		public static ResLoader Allocate(string name)
		{
			ResLoader loader = new ResLoader();
			loader.m_Name = name;
			return loader;
		}

		public Object LoadSync(string name)
		{
			Object res = Resources.Load(name);
			if (res == null)
			{
				Log.w(string.Format("ResLoader {0}: nothing named {1}", m_Name, name));
			}
			return res;
		}
	}
}
