using System;
using Qarth;

namespace SydaTia.Game
{
	public static class GameExtensions
	{
		/// <summary>
		/// Milliseconds since 1970 as a string, on the same clock GameplayMgr.CheckTimeReward reads.
		/// </summary>
		public static string GetTimeStamp()
		{
			return ((long)(DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds).ToString();
		}

		/// <summary>
		/// Creates a handler from its namespace-qualified class name; null when there is no such class.
		/// </summary>
		public static T CreateHandler<T>(string typeName) where T : class
		{
			Type type = string.IsNullOrEmpty(typeName) ? null : Type.GetType(typeName);
			if (type == null)
			{
				Log.e("Not Find Handler Class:" + typeName);
				return null;
			}
			return Activator.CreateInstance(type, true) as T;
		}
	}
}
