// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, ScriptableObject, SerializeField.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public class Object
	{
		static int s_NextId;
		internal string m_Name = "";
		internal bool m_Destroyed;
		readonly int m_Id = ++s_NextId;

		public string name
		{
			get { return this is Component c && c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name; }
			set
			{
				if (this is Component c && c.m_GameObject != null)
				{
					c.m_GameObject.m_Name = value;
				}
				else
				{
					m_Name = value;
				}
			}
		}
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		/// <summary>
		/// Equality here is by reference only, so a destroyed object's Equals(null) is false;
		/// Unity's Object.Equals follows == and treats a destroyed object as equal to null.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return m_Id; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj)
		{
			if (!IsNull(obj) && !EngineLoop.s_Pending.Contains(obj))
			{
				EngineLoop.s_Pending.Add(obj);
			}
		}
		[Obsolete("use Destroy")]
		public static void DestroyObject(Object obj) { Destroy(obj); }

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, null, false);
		}
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Cloner.Clone(original, parent, false);
		}
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return (T)Cloner.Clone(original, parent, worldPositionStays);
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			var res = new List<Object>();
			foreach (GameObject go in EngineLoop.s_Objects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					res.Add(go);
				}
				foreach (Component c in go.m_Components)
				{
					if (!c.m_Destroyed && type.IsInstanceOfType(c))
					{
						res.Add(c);
					}
				}
			}
			return res.ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
		}
	}

	public class ScriptableObject : Object
	{
	}

	public sealed class GameObject : Object
	{
		// > 0 while Resources builds a prefab: such objects live outside the scene.
		internal static int s_AssetDepth;
		internal readonly List<Component> m_Components = new List<Component>();
		internal readonly Transform m_Transform;
		internal readonly bool m_Scene;
		internal bool m_ActiveSelf = true;
		// Held while Instantiate builds the copy: no life cycle until it is complete.
		internal bool m_Hold;

		public GameObject(string name, params Type[] components)
		{
			m_Name = name;
			m_Scene = s_AssetDepth == 0;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (m_Scene)
			{
				EngineLoop.s_Objects.Add(this);
			}
			foreach (Type t in components)
			{
				AddComponent(t);
			}
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
			{
				return;
			}
			m_ActiveSelf = value;
			Life.RefreshTree(this);
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform))
			{
				return m_Transform;
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (c is MonoBehaviour mb && m_Scene)
			{
				EngineLoop.s_Behaviours.Add(mb);
				Life.Refresh(mb);
			}
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}
		public T GetComponent<T>()
		{
			return GetComponent(typeof(T)) is T t ? t : default(T);
		}
		public Component[] GetComponents(Type type)
		{
			var res = new List<Component>();
			Collect(type, false, true, false, res);
			return res.ToArray();
		}
		public T[] GetComponents<T>() { return Cast<T>(GetComponents(typeof(T))); }
		public Component GetComponentInChildren(Type type, bool includeInactive = false)
		{
			var res = new List<Component>();
			Collect(type, includeInactive, false, true, res);
			return res.Count > 0 ? res[0] : null;
		}
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return GetComponentInChildren(typeof(T), includeInactive) is T t ? t : default(T);
		}
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			var res = new List<Component>();
			Collect(type, includeInactive, false, false, res);
			return res.ToArray();
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive));
		}
		static T[] Cast<T>(Component[] cs)
		{
			var res = new T[cs.Length];
			for (int i = 0; i < cs.Length; i++)
			{
				res[i] = (T)(object)cs[i];
			}
			return res;
		}
		// Depth first, this object first; inactive objects only when asked.
		bool Collect(Type type, bool inactive, bool selfOnly, bool first, List<Component> res)
		{
			if (!inactive && !selfOnly && !activeInHierarchy)
			{
				return false;
			}
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
				{
					res.Add(c);
					if (first)
					{
						return true;
					}
				}
			}
			if (!selfOnly)
			{
				foreach (Transform child in m_Transform.m_Children.ToArray())
				{
					if (child.m_GameObject.Collect(type, inactive, false, first, res) && first)
					{
						return true;
					}
				}
			}
			return false;
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in EngineLoop.s_Objects)
			{
				if (go.m_Destroyed || !go.activeInHierarchy || go.m_Name != parts[0])
				{
					continue;
				}
				if (parts.Length == 1)
				{
					if (!name.StartsWith("/") || go.m_Transform.m_Parent == null)
					{
						return go;
					}
					continue;
				}
				if (go.m_Transform.m_Parent != null)
				{
					continue;
				}
				Transform t = go.m_Transform.Find(parts[1]);
				if (t != null && t.m_GameObject.activeInHierarchy)
				{
					return t.m_GameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject == null ? null : m_GameObject.m_Transform; } }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
				{
					return;
				}
				m_Enabled = value;
				if (this is MonoBehaviour mb)
				{
					Life.Refresh(mb);
				}
			}
		}
		public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		// Life cycle state: Awake called, Start called, OnEnable called and not yet OnDisable.
		internal bool m_Awoken, m_Started, m_Live;
	}
}
