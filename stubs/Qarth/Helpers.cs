// Replacement for the Qarth framework (helpers): string lists, colours, enums, object extensions, random, time text, shaders.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Qarth
{
	public static class Helper
	{
		static List<string> Parts(string s, string sep)
		{
			List<string> result = new List<string>();
			if (string.IsNullOrEmpty(s))
			{
				return result;
			}
			foreach (string part in s.Split(new string[] { sep }, StringSplitOptions.None))
			{
				if (part.Trim().Length > 0)
				{
					result.Add(part.Trim());
				}
			}
			return result;
		}

		public static List<int> String2ListInt(this string s, string sep = "|")
		{
			return Parts(s, sep).ConvertAll(p => int.Parse(p, CultureInfo.InvariantCulture));
		}

		public static List<float> String2ListFloat(this string s, string sep = "|")
		{
			return Parts(s, sep).ConvertAll(p => float.Parse(p, CultureInfo.InvariantCulture));
		}

		public static List<string> String2ListString(this string s, string sep = "|")
		{
			return Parts(s, sep);
		}

		// "3A7BD5" or "3A7BD5FF" (with alpha).
		public static Color HexToColor(this string hex)
		{
			hex = hex.Trim().TrimStart('#');
			float r = Convert.ToInt32(hex.Substring(0, 2), 16) / 255f;
			float g = Convert.ToInt32(hex.Substring(2, 2), 16) / 255f;
			float b = Convert.ToInt32(hex.Substring(4, 2), 16) / 255f;
			float a = hex.Length >= 8 ? Convert.ToInt32(hex.Substring(6, 2), 16) / 255f : 1f;
			return new Color(r, g, b, a);
		}

		public static T GetStringEnum<T>(this string s) where T : struct
		{
			return (T)Enum.Parse(typeof(T), s.Trim(), true);
		}

		public static T AddMissingComponent<T>(this GameObject go) where T : Component
		{
			T comp = go.GetComponent<T>();
			if (comp == null)
			{
				comp = go.AddComponent<T>();
			}
			return comp;
		}

		public static List<Transform> GetChildTrsList(this Transform trs)
		{
			List<Transform> result = new List<Transform>();
			for (int i = 0; i < trs.childCount; i++)
			{
				result.Add(trs.GetChild(i));
			}
			return result;
		}
	}

	public static class RandomHelper
	{
		static System.Random s_Random = new System.Random();

		// min included, max excluded.
		public static int Range(int min, int max)
		{
			return max <= min ? min : s_Random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)s_Random.NextDouble() * (max - min);
		}
	}

	public static class DateFormatHelper
	{
		// "mm:ss"; minutes keep counting past 59.
		public static string FormatRemainTime(long seconds)
		{
			if (seconds < 0)
			{
				seconds = 0;
			}
			return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
		}
	}

	public static class ShaderFinder
	{
		public static Shader FindShader(string name)
		{
			return Shader.Find(name);
		}
	}
}
