// Replacement for the Qarth framework (singletons): plain and mono singletons, written from the game's calls.
using System;
using UnityEngine;

namespace Qarth
{
	public class TSingleton<T> where T : TSingleton<T>
	{
		static T s_Instance;

		public static T S
		{
			get
			{
				if (s_Instance == null)
				{
					s_Instance = (T)Activator.CreateInstance(typeof(T), true);
					s_Instance.OnSingletonInit();
				}
				return s_Instance;
			}
		}

		public virtual void OnSingletonInit()
		{
		}
	}

	public class MonoSingleton : MonoBehaviour
	{
		public static bool isApplicationQuit;

		static MonoSingleton()
		{
			Application.quitting += () => isApplicationQuit = true;
		}
	}

	public class TMonoSingleton<T> : MonoSingleton where T : TMonoSingleton<T>
	{
		static T s_Instance;

		// An instance already in the scene, else one from the view named after T, else a bare object.
		public static T S
		{
			get
			{
				if (s_Instance == null && (s_Instance = UnityEngine.Object.FindObjectOfType<T>()) != null)
				{
					s_Instance.OnSingletonInit();
				}
				if (s_Instance == null)
				{
					string name = typeof(T).Name;
					GameObject prefab = Resources.Load(name) as GameObject;
					GameObject go = prefab != null ? (GameObject)UnityEngine.Object.Instantiate(prefab) : new GameObject(name);
					go.name = name;
					T comp = go.GetComponent<T>();
					if (comp == null)
					{
						comp = go.AddComponent<T>();
					}
					s_Instance = comp;
					comp.OnSingletonInit();
				}
				return s_Instance;
			}
		}

		public virtual void OnSingletonInit()
		{
		}
	}
}
