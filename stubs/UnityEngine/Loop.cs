// Stand-in for the Unity engine (UnityEngine): the frame loop, life cycle, Instantiate, Time, Input, Debug, Application, Screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<Object> s_Pending = new List<Object>();
		public static event Action preUpdate, postUpdate;

		public static void Step(float dt)
		{
			Time.Advance(dt);
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (b.m_Live && !b.m_Started && !b.m_Destroyed)
				{
					b.m_Started = true;
					Life.Call(b, Life.Get(b).start);
				}
			}
			Raise(preUpdate);
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (b.m_Live && b.m_Started && !b.m_Destroyed)
				{
					Life.Call(b, Life.Get(b).update);
				}
			}
			Raise(postUpdate);
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (b.m_Live && b.m_Started && !b.m_Destroyed)
				{
					Life.Call(b, Life.Get(b).lateUpdate);
				}
			}
			while (s_Pending.Count > 0)
			{
				Object o = s_Pending[0];
				s_Pending.RemoveAt(0);
				if (!o.m_Destroyed)
				{
					Life.Kill(o);
				}
			}
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
			s_Objects.RemoveAll(g => g.m_Destroyed);
		}

		public static void Quit()
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (b.m_Awoken && !b.m_Destroyed && b.m_GameObject.activeInHierarchy)
				{
					Life.Call(b, Life.Get(b).onApplicationQuit);
				}
			}
			Application.RaiseQuitting();
		}

		static void Raise(Action a)
		{
			if (a == null)
			{
				return;
			}
			foreach (Action h in a.GetInvocationList())
			{
				try
				{
					h();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}
	}

	// The engine's messages to scripts, found by name with any access, cached per type.
	internal static class Life
	{
		internal sealed class Msgs
		{
			public MethodInfo awake, onEnable, start, update, lateUpdate, onDisable, onDestroy, onApplicationQuit;
		}
		static readonly Dictionary<Type, Msgs> s_Cache = new Dictionary<Type, Msgs>();

		internal static Msgs Get(MonoBehaviour b)
		{
			Type t = b.GetType();
			if (!s_Cache.TryGetValue(t, out Msgs m))
			{
				m = new Msgs
				{
					awake = Find(t, "Awake"), onEnable = Find(t, "OnEnable"), start = Find(t, "Start"),
					update = Find(t, "Update"), lateUpdate = Find(t, "LateUpdate"), onDisable = Find(t, "OnDisable"),
					onDestroy = Find(t, "OnDestroy"), onApplicationQuit = Find(t, "OnApplicationQuit"),
				};
				s_Cache[t] = m;
			}
			return m;
		}
		static MethodInfo Find(Type t, string name)
		{
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					return m;
				}
			}
			return null;
		}
		internal static void Call(MonoBehaviour b, MethodInfo m)
		{
			if (m == null)
			{
				return;
			}
			try
			{
				m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
		}

		// Brings one behaviour in line with its object: Awake on first activation, OnEnable / OnDisable on change.
		internal static void Refresh(MonoBehaviour b)
		{
			GameObject go = b.m_GameObject;
			if (b.m_Destroyed || go == null || !go.m_Scene || go.m_Hold)
			{
				return;
			}
			if (!b.m_Awoken && go.activeInHierarchy)
			{
				b.m_Awoken = true;
				Call(b, Get(b).awake);
			}
			bool live = b.m_Awoken && !b.m_Destroyed && b.m_Enabled && go.activeInHierarchy;
			if (live != b.m_Live)
			{
				b.m_Live = live;
				Call(b, live ? Get(b).onEnable : Get(b).onDisable);
			}
		}
		internal static void RefreshTree(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c is MonoBehaviour b)
				{
					Refresh(b);
				}
			}
			foreach (Transform t in go.m_Transform.m_Children.ToArray())
			{
				RefreshTree(t.m_GameObject);
			}
		}
		static void Subtree(GameObject go, List<GameObject> res)
		{
			res.Add(go);
			foreach (Transform t in go.m_Transform.m_Children)
			{
				Subtree(t.m_GameObject, res);
			}
		}

		// Destroys now: OnDisable of all, then OnDestroy of those awoken, children with their object.
		internal static void Kill(Object o)
		{
			if (o is Transform)
			{
				Debug.LogError("Destroying a Transform is not allowed: " + o.name);
				return;
			}
			var behaviours = new List<MonoBehaviour>();
			var objects = new List<GameObject>();
			if (o is GameObject go)
			{
				Subtree(go, objects);
				foreach (GameObject g in objects)
				{
					foreach (Component c in g.m_Components)
					{
						if (c is MonoBehaviour mb)
						{
							behaviours.Add(mb);
						}
					}
				}
			}
			else if (o is MonoBehaviour mb)
			{
				behaviours.Add(mb);
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.m_Live && !b.m_Destroyed)
				{
					b.m_Live = false;
					Call(b, Get(b).onDisable);
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.m_Awoken && !b.m_Destroyed && s_Dying.Add(b))
				{
					Call(b, Get(b).onDestroy);
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				s_Dying.Remove(b);
			}
			o.m_Destroyed = true;
			if (o is GameObject root)
			{
				Transform p = root.m_Transform.m_Parent;
				if (p != null)
				{
					p.m_Children.RemoveAll(c => ReferenceEquals(c, root.m_Transform));
				}
				foreach (GameObject g in objects)
				{
					g.m_Destroyed = true;
					foreach (Component c in g.m_Components)
					{
						c.m_Destroyed = true;
					}
				}
			}
			else if (o is Component comp && comp.m_GameObject != null)
			{
				comp.m_GameObject.m_Components.RemoveAll(c => ReferenceEquals(c, comp));
			}
		}
		static readonly HashSet<Object> s_Dying = new HashSet<Object>(ReferenceEqualityComparer.Instance);
	}

	// Object.Instantiate: copies a hierarchy, its components and their serialized fields; inner references point at the copies.
	internal static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		internal static Object Clone(Object original, Transform parent, bool worldStays)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject src = original as GameObject ?? (original as Component)?.m_GameObject;
			if (src == null)
			{
				if (original is Material mat)
				{
					return new Material(mat) { name = mat.name + "(Clone)" };
				}
				var copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject dst = Build(src, map, pairs);
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				if (p.Key is Transform t)
				{
					((Transform)p.Value).CopyLocal(t);
					continue;
				}
				if (p.Key is Behaviour b)
				{
					((Behaviour)p.Value).m_Enabled = b.m_Enabled;
				}
				CopyFields(p.Key, p.Value, map);
			}
			dst.m_Name = src.m_Name + "(Clone)";
			Transform dt = dst.m_Transform;
			if (worldStays || parent == null)
			{
				dt.position = src.m_Transform.position;
				dt.rotation = src.m_Transform.rotation;
				dt.localScale = src.m_Transform.lossyScale;
			}
			dt.SetParent(parent, worldStays);
			foreach (Object o in map.Values)
			{
				if (o is GameObject g)
				{
					g.m_Hold = false;
				}
			}
			Life.RefreshTree(dst);
			return map[original];
		}

		static GameObject Build(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var dst = new GameObject(src.m_Name);
			dst.m_Hold = true;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = dst;
			foreach (Component c in src.m_Components)
			{
				if (c.m_Destroyed)
				{
					continue;
				}
				Component n = c is Transform ? dst.m_Transform : dst.AddComponent(c.GetType());
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in src.m_Transform.m_Children)
			{
				GameObject d = Build(child.m_GameObject, map, pairs);
				d.m_Transform.m_Parent = dst.m_Transform;
				dst.m_Transform.m_Children.Add(d.m_Transform);
			}
			return dst;
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
		{
			foreach (FieldInfo f in Fields(src.GetType()))
			{
				f.SetValue(dst, Copy(f.GetValue(src), map, depth));
			}
		}

		static object Copy(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null)
			{
				return null;
			}
			if (v is Object o)
			{
				return map != null && map.TryGetValue(o, out Object c) ? c : o;
			}
			Type t = v.GetType();
			if (t.IsValueType || v is string)
			{
				return v;
			}
			if (v is Array arr)
			{
				Array res = Array.CreateInstance(t.GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++)
				{
					res.SetValue(Copy(arr.GetValue(i), map, depth), i);
				}
				return res;
			}
			if (v is IList list)
			{
				var res = (IList)Activator.CreateInstance(t);
				foreach (object e in list)
				{
					res.Add(Copy(e, map, depth));
				}
				return res;
			}
			if (depth >= 8)
			{
				return null;
			}
			object copy = RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(v, copy, map, depth + 1);
			return copy;
		}

		// Serialized fields: public or [SerializeField] (all of the engine's own types), not [NonSerialized], static or readonly,
		// of a type the engine serializes; no events, no delegates.
		static FieldInfo[] Fields(Type type)
		{
			if (s_Fields.TryGetValue(type, out FieldInfo[] res))
			{
				return res;
			}
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized || !Serializable(f.FieldType))
					{
						continue;
					}
					if (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), true))
					{
						list.Add(f);
					}
				}
			}
			res = list.ToArray();
			s_Fields[type] = res;
			return res;
		}
		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
			{
				return true;
			}
			// UnityEvent fields are not copied by Instantiate here, so the copy keeps whatever its
			// own construction left in them; Unity serializes UnityEvent fields and copies their
			// persistent listeners.
			if (typeof(Events.UnityEventBase).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t))
			{
				return false;
			}
			if (t.IsArray)
			{
				return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			}
			if (t.IsGenericType)
			{
				return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
			}
			return t != typeof(object) && !t.IsInterface && !t.IsAbstract && t.IsSerializable && t.Namespace != "System";
		}
	}

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }

		/// <summary>
		/// No time scale exists here, so deltaTime always equals unscaledDeltaTime and is the
		/// host's step as given; in Unity deltaTime is scaled by Time.timeScale and capped by
		/// Time.maximumDeltaTime.
		/// </summary>
		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			deltaTime = dt;
			frameCount++;
		}
	}

	public static class Input
	{
		/// <summary>
		/// Settable here so the host can feed the pointer; in Unity Input.mousePosition is
		/// read-only and comes from the device.
		/// </summary>
		public static Vector3 mousePosition { get; set; }
		// The held touch, set by the host.
		public static bool mouseHeld { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Write("", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogException(Exception e) { Write("Exception: ", e); }
		/// <summary>
		/// Every kind goes to standard error with a text prefix, where Unity sends them to its own
		/// console and player log.
		/// </summary>
		static void Write(string kind, object message)
		{
			Console.Error.WriteLine(kind + (message ?? "Null"));
		}
	}

	public static class Application
	{
		public static event Action quitting;
		/// <summary>
		/// Taken from the GAME_SAVE_DIR environment variable, else a save folder beside the
		/// program, and created if absent; Unity returns a fixed per-platform folder for the
		/// company and product.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
				if (string.IsNullOrEmpty(dir))
				{
					dir = Path.Combine(AppContext.BaseDirectory, "save");
				}
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		internal static void RaiseQuitting()
		{
			if (quitting != null)
			{
				quitting();
			}
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 700 by 1440 here whatever the window; in Unity these give the current screen or
		/// window size in pixels.
		/// </summary>
		public static int width { get { return 700; } }
		public static int height { get { return 1440; } }
	}
}
