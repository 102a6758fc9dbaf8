// Replacement for the Qarth framework (EventSystem): keys are enums or ints, all kept as int.
using System;
using System.Collections.Generic;

namespace Qarth
{
	public delegate void OnEvent(int key, params object[] param);

	// Engine events; from 10000 up so they never meet the game's own ids.
	public enum EngineEventID
	{
		OnApplicationPauseChange = 10000,
		OnApplicationFocusChange,
	}

	public class EventSystem : TSingleton<EventSystem>
	{
		Dictionary<int, List<OnEvent>> m_Handlers = new Dictionary<int, List<OnEvent>>();

		public void Register<T>(T key, OnEvent fun) where T : IConvertible
		{
			Register(key.ToInt32(null), fun);
		}

		public void Register(int key, OnEvent fun)
		{
			if (fun == null)
			{
				return;
			}
			List<OnEvent> list;
			if (!m_Handlers.TryGetValue(key, out list))
			{
				list = new List<OnEvent>();
				m_Handlers.Add(key, list);
			}
			if (!list.Contains(fun))
			{
				list.Add(fun);
			}
		}

		public void UnRegister<T>(T key, OnEvent fun) where T : IConvertible
		{
			UnRegister(key.ToInt32(null), fun);
		}

		public void UnRegister(int key, OnEvent fun)
		{
			List<OnEvent> list;
			if (m_Handlers.TryGetValue(key, out list))
			{
				list.Remove(fun);
			}
		}

		public bool Send<T>(T key, params object[] param) where T : IConvertible
		{
			return Send(key.ToInt32(null), param);
		}

		// Handlers removed by an earlier handler of the same send are not called.
		public bool Send(int key, params object[] param)
		{
			List<OnEvent> list;
			if (!m_Handlers.TryGetValue(key, out list) || list.Count == 0)
			{
				return false;
			}
			if (param == null)
			{
				param = new object[0];
			}
			OnEvent[] snapshot = list.ToArray();
			for (int i = 0; i < snapshot.Length; i++)
			{
				if (list.Contains(snapshot[i]))
				{
					snapshot[i](key, param);
				}
			}
			return true;
		}
	}
}
