// Stand-in for the Unity engine (UnityEngine): Resources.Load of views (res/prefabs/*.txt) and placeholder assets (res/assets/*.txt).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		// The game's assets, copied beside the binaries by the build.
		internal static string Root { get { return Path.Combine(AppContext.BaseDirectory, "res"); } }

		public static Object Load(string name)
		{
			// Every result is cached by name, including null for a missing name. A file added
			// later under that name is therefore never loaded.
			if (s_Cache.TryGetValue(name, out Object res))
			{
				return res;
			}
			string view = Path.Combine(Root, "prefabs", name + ".txt");
			string asset = Path.Combine(Root, "assets", name + ".txt");
			// A view file takes precedence over an asset file of the same name. An asset yields a
			// blank instance of the named type, not loaded data as in Unity, and that instance is
			// named after the last path part.
			if (File.Exists(view))
			{
				res = new ViewParser(view).Parse();
			}
			else if (File.Exists(asset))
			{
				string typeName = File.ReadAllText(asset).Trim();
				Type t = FindType(typeName);
				if (t == null)
				{
					Debug.LogError("Resources: unknown asset type " + typeName + " in " + asset);
				}
				else
				{
					res = (Object)Activator.CreateInstance(t, true);
					res.name = Path.GetFileName(name);
				}
			}
			s_Cache[name] = res;
			return res;
		}

		// A UnityEngine.Object subclass by simple name over the loaded assemblies.
		internal static Type FindType(string simpleName)
		{
			if (s_Types.TryGetValue(simpleName, out Type t))
			{
				return t;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type x in types)
				{
					if (x != null && x.Name == simpleName && typeof(Object).IsAssignableFrom(x) && !x.IsAbstract)
					{
						s_Types[simpleName] = x;
						return x;
					}
				}
			}
			return null;
		}
	}

	// The view format: one object a line, two spaces of indent a level, `Name: Comp Comp(field=value ...)`, ` !inactive`.
	internal sealed class ViewParser
	{
		readonly string m_File;
		int m_Line;
		readonly List<Action> m_Binds = new List<Action>();

		internal ViewParser(string file)
		{
			m_File = file;
		}

		internal GameObject Parse()
		{
			var stack = new List<GameObject>();
			var inactive = new List<GameObject>();
			GameObject root = null;
			GameObject.s_AssetDepth++;
			try
			{
				string[] lines = File.ReadAllLines(m_File);
				for (m_Line = 1; m_Line <= lines.Length; m_Line++)
				{
					string raw = lines[m_Line - 1].TrimEnd();
					string content = raw.TrimStart();
					if (content.Length == 0 || content.StartsWith("#"))
					{
						continue;
					}
					string indent = raw.Substring(0, raw.Length - content.Length);
					int level = indent.Replace("\t", "").Length / 2 + indent.Length - indent.Replace("\t", "").Length;
					bool off = content.EndsWith("!inactive");
					if (off)
					{
						content = content.Substring(0, content.Length - 9).TrimEnd();
					}
					int colon = content.IndexOf(':');
					string name = (colon < 0 ? content : content.Substring(0, colon)).Trim();
					var go = new GameObject(name);
					if (off)
					{
						inactive.Add(go);
					}
					if (level == 0)
					{
						if (root != null)
						{
							Warn("a second root object is ignored");
							continue;
						}
						root = go;
					}
					else if (level > stack.Count)
					{
						Warn("indent too deep");
						continue;
					}
					else
					{
						go.transform.SetParent(stack[level - 1].transform, false);
					}
					stack.RemoveRange(level, stack.Count - level);
					stack.Add(go);
					if (colon >= 0)
					{
						AddComponents(go, content.Substring(colon + 1));
					}
				}
				// Field values are bound only after every line has built its object, so a
				// reference may name an object declared further down. Inactive flags are applied
				// after all binding.
				foreach (Action bind in m_Binds)
				{
					bind();
				}
				foreach (GameObject go in inactive)
				{
					go.m_ActiveSelf = false;
				}
			}
			finally
			{
				GameObject.s_AssetDepth--;
			}
			return root;
		}

		void Warn(string msg)
		{
			Debug.LogError(string.Format("View {0}:{1}: {2}", m_File, m_Line, msg));
		}

		void AddComponents(GameObject go, string text)
		{
			foreach (string token in Split(text, ' '))
			{
				int p = token.IndexOf('(');
				string typeName = p < 0 ? token : token.Substring(0, p);
				Type t = Resources.FindType(typeName);
				if (t == null || !typeof(Component).IsAssignableFrom(t))
				{
					Warn("unknown component " + typeName);
					continue;
				}
				Component c = go.AddComponent(t);
				if (p < 0)
				{
					continue;
				}
				int line = m_Line;
				foreach (string arg in Split(token.Substring(p + 1, token.Length - p - 2), ' '))
				{
					int eq = arg.IndexOf('=');
					if (eq < 0)
					{
						Warn("expected field=value: " + arg);
						continue;
					}
					string field = arg.Substring(0, eq), value = arg.Substring(eq + 1);
					m_Binds.Add(() =>
					{
						m_Line = line;
						Bind(c, field, value);
					});
				}
			}
		}

		// Splits at sep outside quotes and parentheses.
		static List<string> Split(string text, char sep)
		{
			var res = new List<string>();
			var cur = new StringBuilder();
			int depth = 0;
			bool quote = false;
			foreach (char ch in text)
			{
				if (ch == '"')
				{
					quote = !quote;
				}
				else if (!quote && ch == '(')
				{
					depth++;
				}
				else if (!quote && ch == ')')
				{
					depth--;
				}
				bool cut = !quote && depth == 0 && (sep == ' ' ? char.IsWhiteSpace(ch) : ch == sep);
				if (cut)
				{
					if (cur.Length > 0 || sep != ' ')
					{
						res.Add(cur.ToString());
					}
					cur.Clear();
				}
				else
				{
					cur.Append(ch);
				}
			}
			if (cur.Length > 0 || (sep != ' ' && res.Count > 0))
			{
				res.Add(cur.ToString());
			}
			return res;
		}

		void Bind(Component c, string field, string value)
		{
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				FieldInfo f = t.GetField(field, flags);
				if (f != null)
				{
					f.SetValue(c, Convert(value, f.FieldType, c.transform));
					return;
				}
				PropertyInfo p = t.GetProperty(field, flags);
				if (p != null && p.CanWrite)
				{
					p.SetValue(c, Convert(value, p.PropertyType, c.transform));
					return;
				}
			}
			Warn("no field " + field + " on " + c.GetType().Name);
		}

		object Convert(string value, Type t, Transform holder)
		{
			if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
			{
				Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				List<string> parts = Split(value, '|');
				IList list = t.IsArray ? Array.CreateInstance(et, parts.Count) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < parts.Count; i++)
				{
					object v = Convert(parts[i], et, holder);
					if (t.IsArray)
					{
						list[i] = v;
					}
					else
					{
						list.Add(v);
					}
				}
				return list;
			}
			if (typeof(Object).IsAssignableFrom(t) || t.IsInterface)
			{
				return Reference(value, t, holder);
			}
			string s = value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"'
				? value.Substring(1, value.Length - 2).Replace("\\n", "\n").Replace("\\\"", "\"") : value;
			try
			{
				if (t == typeof(string))
				{
					return s;
				}
				if (t.IsEnum)
				{
					return Enum.Parse(t, s, true);
				}
				if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color))
				{
					float[] n = Array.ConvertAll(s.Split(','), x => float.Parse(x, CultureInfo.InvariantCulture));
					float At(int i, float def) => i < n.Length ? n[i] : def;
					if (t == typeof(Color))
					{
						return new Color(At(0, 0), At(1, 0), At(2, 0), At(3, 1));
					}
					return t == typeof(Vector2) ? (object)new Vector2(At(0, 0), At(1, 0)) : new Vector3(At(0, 0), At(1, 0), At(2, 0));
				}
				return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException)
			{
				Warn("bad " + t.Name + " value " + value);
				return t.IsValueType ? Activator.CreateInstance(t) : null;
			}
		}

		// A path from the holder (`.` itself, `..` parent, `A/B` children); `@Name` (or a path not found): a view or asset.
		object Reference(string path, Type t, Transform holder)
		{
			if (path.Length == 0 || path == "null")
			{
				return null;
			}
			bool byName = path[0] == '@';
			path = path.TrimStart('@');
			Transform tr = byName ? null : holder;
			foreach (string part in path.Split('/'))
			{
				if (tr == null || part == "." || part.Length == 0)
				{
					continue;
				}
				tr = part == ".." ? tr.m_Parent : tr.Find(part);
			}
			Object found = null;
			if (tr != null)
			{
				found = t == typeof(GameObject) ? tr.gameObject : (t == typeof(Transform) ? tr : tr.GetComponent(t) as Object);
			}
			if (found == null)
			{
				Object asset = Resources.Load(path);
				found = asset is GameObject go && t != typeof(GameObject) ? go.GetComponent(t) as Object : asset;
				if (found != null && !t.IsInstanceOfType(found))
				{
					found = null;
				}
				// For a type that is neither a component nor a GameObject, a fresh blank instance
				// named after the path is returned where Unity's serialized reference would stay
				// null.
				if (found == null && tr == null && !typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject) && !t.IsAbstract && !t.IsInterface)
				{
					found = (Object)Activator.CreateInstance(t, true);
					found.name = Path.GetFileName(path);
				}
			}
			if (found == null)
			{
				Warn("nothing of type " + t.Name + " at " + path);
			}
			return found;
		}
	}
}
