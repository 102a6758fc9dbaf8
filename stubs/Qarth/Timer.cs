// Replacement for the Qarth framework (Timer): callbacks after real or scaled seconds, counted on engine frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qarth
{
	public class Timer : TMonoSingleton<Timer>
	{
		class Item
		{
			public int id;
			public Action<int> callback;
			public float interval;
			public float left;
			public int repeat;
			public int tick;
			public bool real;
		}

		List<Item> m_Items = new List<Item>();
		int m_NextId;

		// repeat: how many times the callback runs, -1 for ever; the callback gets the tick count (1, 2, ...).
		public int Post2Really(Action<int> callback, float seconds, int repeat = 1)
		{
			return Post(callback, seconds, repeat, true);
		}

		public int Post2Scale(Action<int> callback, float seconds, int repeat = 1)
		{
			return Post(callback, seconds, repeat, false);
		}

		public void Cancel(int id)
		{
			m_Items.RemoveAll(p => p.id == id);
		}

		int Post(Action<int> callback, float seconds, int repeat, bool real)
		{
			Item item = new Item();
			item.id = ++m_NextId;
			item.callback = callback;
			item.interval = seconds;
			item.left = seconds;
			item.repeat = repeat;
			item.real = real;
			m_Items.Add(item);
			return item.id;
		}

		void Update()
		{
			Item[] items = m_Items.ToArray();
			for (int i = 0; i < items.Length; i++)
			{
				Item item = items[i];
				item.left -= item.real ? Time.unscaledDeltaTime : Time.deltaTime;
				while (item.left <= 0 && m_Items.Contains(item))
				{
					item.tick++;
					item.left += item.interval;
					if (item.repeat > 0 && item.tick >= item.repeat)
					{
						m_Items.Remove(item);
					}
					if (item.callback != null)
					{
						item.callback(item.tick);
					}
					if (item.interval <= 0)
					{
						item.left = item.interval;
						break;
					}
				}
			}
		}
	}
}
