// Replacement for the Qarth framework (object pools and particle control): clones named after their pool, recycled ones inactive.
using System.Collections.Generic;
using UnityEngine;

namespace Qarth
{
	public interface IPoolStrategy
	{
		GameObject Create(GameObject prefab, Transform poolRoot);
		void OnRecycle(GameObject go, Transform poolRoot);
	}

	// UI objects stay in the UI: made beside their template, left where they are when recycled.
	public class UIPoolStrategy : TSingleton<UIPoolStrategy>, IPoolStrategy
	{
		public GameObject Create(GameObject prefab, Transform poolRoot)
		{
			return (GameObject)Object.Instantiate(prefab, prefab.transform.parent != null ? prefab.transform.parent : poolRoot);
		}

		public void OnRecycle(GameObject go, Transform poolRoot)
		{
		}
	}

	public class GameObjectPool
	{
		string m_Name;
		GameObject m_Prefab;
		int m_MaxCount;
		IPoolStrategy m_Strategy;
		Transform m_Root;
		Stack<GameObject> m_Cache = new Stack<GameObject>();

		public GameObjectPool(string name, GameObject prefab, int maxCount, int initCount, IPoolStrategy strategy, Transform root)
		{
			m_Name = name;
			m_Prefab = prefab;
			m_MaxCount = maxCount;
			m_Strategy = strategy;
			m_Root = root;
			for (int i = 0; i < initCount && i < maxCount; i++)
			{
				Recycle(Create());
			}
		}

		public GameObject Allocate()
		{
			GameObject go = null;
			while (go == null && m_Cache.Count > 0)
			{
				go = m_Cache.Pop();
			}
			if (go == null)
			{
				go = Create();
			}
			go.SetActive(true);
			return go;
		}

		public void Recycle(GameObject go)
		{
			if (go == null || m_Cache.Contains(go))
			{
				return;
			}
			if (m_Cache.Count >= m_MaxCount)
			{
				Object.Destroy(go);
				return;
			}
			go.SetActive(false);
			if (m_Strategy != null)
			{
				m_Strategy.OnRecycle(go, m_Root);
			}
			else
			{
				go.transform.SetParent(m_Root, false);
			}
			m_Cache.Push(go);
		}

		GameObject Create()
		{
			GameObject go = m_Strategy != null ? m_Strategy.Create(m_Prefab, m_Root) : (GameObject)Object.Instantiate(m_Prefab, m_Root);
			go.name = m_Name;
			return go;
		}
	}

	public class GameObjectPoolMgr : TMonoSingleton<GameObjectPoolMgr>
	{
		Dictionary<string, GameObjectPool> m_Pools = new Dictionary<string, GameObjectPool>();

		public void AddPool(string poolName, GameObject prefab, int maxCount, int initCount)
		{
			CreatePool(poolName, prefab, maxCount, initCount, null);
		}

		public GameObjectPool CreatePool(string poolName, GameObject prefab, int maxCount, int initCount, IPoolStrategy strategy)
		{
			GameObjectPool pool;
			if (m_Pools.TryGetValue(poolName, out pool))
			{
				return pool;
			}
			if (prefab == null)
			{
				Log.e("GameObjectPoolMgr: no prefab for pool " + poolName);
				return null;
			}
			Transform root = new GameObject("Pool " + poolName).transform;
			root.SetParent(transform, false);
			pool = new GameObjectPool(poolName, prefab, maxCount, initCount, strategy, root);
			m_Pools.Add(poolName, pool);
			return pool;
		}

		public GameObject Allocate(string poolName)
		{
			GameObjectPool pool;
			if (m_Pools.TryGetValue(poolName, out pool))
			{
				return pool.Allocate();
			}
			Log.e("GameObjectPoolMgr: no pool " + poolName);
			return null;
		}

		// The pool is the one named like the object; an object of no pool is destroyed.
		public void Recycle(GameObject go)
		{
			if (go == null)
			{
				return;
			}
			GameObjectPool pool;
			if (m_Pools.TryGetValue(go.name, out pool))
			{
				pool.Recycle(go);
			}
			else
			{
				Destroy(go);
			}
		}
	}

	// Returns its pooled object about a second after it is enabled (the effect has played).
	public class ParticleCtrller : MonoBehaviour
	{
		const float c_LifeTime = 1f;
		float m_Time;

		protected void OnEnable()
		{
			m_Time = 0;
		}

		protected void Update()
		{
			m_Time += Time.deltaTime;
			if (m_Time >= c_LifeTime)
			{
				m_Time = 0;
				TMonoSingleton<GameObjectPoolMgr>.S.Recycle(gameObject);
			}
		}
	}
}
