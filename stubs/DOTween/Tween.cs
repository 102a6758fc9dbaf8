// Stand-in for DOTween (DG.Tweening): tweens, sequences, eases and settings, run on the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Linear,
		InSine,
		OutSine,
		InOutSine,
		OutQuad,
		InOutQuad,
		InCirc
	}

	public enum RotateMode
	{
		Fast,
		FastBeyond360,
		LocalAxisAdd
	}

	public abstract class Tween
	{
		internal object target;
		internal float delay;
		internal float duration;
		internal int loops = 1;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onComplete;
		internal bool killed;
		internal float elapsed;
		internal int createdFrame;
		bool m_Started;
		int m_Loop;

		// Delay plus every loop (one loop when it loops for ever).
		internal float Span
		{
			get { return delay + duration * Math.Max(loops, 1); }
		}

		internal bool TargetGone
		{
			get { return target is UnityEngine.Object o && o == null; }
		}

		// Start values are taken here, once, when the delay is over.
		protected abstract void Capture();

		// p is the eased progress of the current loop, 0 at its start and 1 at its end.
		protected abstract void Apply(float p);

		protected virtual void OnLoopRestart()
		{
		}

		// Puts the tween at `time` seconds after it was started (delay included); true once past its end.
		internal bool Goto(float time)
		{
			// A little slack, so frame times summed in floats reach an end they add up to.
			float t = time - delay + 1e-4f;
			if (t < 0f)
			{
				return false;
			}
			if (!m_Started)
			{
				m_Started = true;
				Capture();
			}
			if (duration <= 0f)
			{
				Apply(1f);
				return true;
			}
			int loop = (int)(t / duration);
			if (loops >= 0 && loop >= Math.Max(loops, 1))
			{
				Apply(1f);
				return true;
			}
			if (loop != m_Loop)
			{
				Apply(1f);
				OnLoopRestart();
				m_Loop = loop;
			}
			Apply(Evaluate(ease, t / duration - loop));
			return false;
		}

		internal void Kill(bool complete)
		{
			if (killed)
			{
				return;
			}
			killed = true;
			DOTween.Remove(this);
			if (complete && loops >= 0)
			{
				Goto(Span);
				if (onComplete != null)
				{
					onComplete();
				}
			}
		}

		static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
				case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
				case Ease.InOutSine: return (1f - (float)Math.Cos(t * Math.PI)) / 2f;
				case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
				case Ease.InCirc: return 1f - (float)Math.Sqrt(Math.Max(0f, 1f - t * t));
				default: return 1f - (1f - t) * (1f - t); // OutQuad, the default ease
			}
		}
	}

	// A tween of one value: start values taken by `capture`, progress written by `apply`.
	public sealed class Tweener : Tween
	{
		readonly Action m_Capture;
		readonly Action<float> m_Apply;

		internal Tweener(object target, float duration, Action capture, Action<float> apply)
		{
			this.target = target;
			this.duration = duration;
			m_Capture = capture;
			m_Apply = apply;
		}

		protected override void Capture()
		{
			m_Capture();
		}

		protected override void Apply(float p)
		{
			m_Apply(p);
		}
	}

	// Tweens played one after another; its ease runs over its whole length.
	public sealed class Sequence : Tween
	{
		readonly List<Tween> m_Items = new List<Tween>();
		readonly List<float> m_Starts = new List<float>();
		readonly HashSet<Tween> m_Done = new HashSet<Tween>();

		internal Sequence()
		{
			ease = Ease.Linear;
		}

		public Sequence Append(Tween t)
		{
			DOTween.Remove(t);
			m_Starts.Add(duration);
			m_Items.Add(t);
			duration += t.Span;
			return this;
		}

		protected override void Capture()
		{
		}

		protected override void Apply(float p)
		{
			float time = p * duration;
			for (int i = 0; i < m_Items.Count; i++)
			{
				var item = m_Items[i];
				if (item.killed || m_Done.Contains(item) || item.TargetGone)
				{
					continue;
				}
				if (item.Goto(time - m_Starts[i]))
				{
					m_Done.Add(item);
					if (item.onComplete != null)
					{
						item.onComplete();
					}
				}
			}
		}

		protected override void OnLoopRestart()
		{
			m_Done.Clear();
		}
	}

	public static class DOTween
	{
		static readonly List<Tween> s_Running = new List<Tween>();
		static bool s_Hooked;

		public static Sequence Sequence()
		{
			return Add(new Sequence());
		}

		internal static Tweener Make(object target, float duration, Action capture, Action<float> apply)
		{
			return Add(new Tweener(target, duration, capture, apply));
		}

		internal static T Add<T>(T t) where T : Tween
		{
			if (!s_Hooked)
			{
				s_Hooked = true;
				EngineLoop.postUpdate += Update;
			}
			// A tween made during a frame starts counting from the next one.
			t.createdFrame = Time.frameCount;
			s_Running.Add(t);
			return t;
		}

		internal static void Remove(Tween t)
		{
			s_Running.Remove(t);
		}

		internal static int Kill(object target, bool complete)
		{
			int n = 0;
			foreach (var t in s_Running.ToArray())
			{
				if (ReferenceEquals(t.target, target) && !t.killed)
				{
					t.Kill(complete);
					n++;
				}
			}
			return n;
		}

		static void Update()
		{
			float dt = Time.deltaTime;
			int frame = Time.frameCount;
			foreach (var t in s_Running.ToArray())
			{
				if (t.killed || t.createdFrame == frame)
				{
					continue;
				}
				if (t.TargetGone)
				{
					t.killed = true;
					s_Running.Remove(t);
					continue;
				}
				t.elapsed += dt;
				if (t.Goto(t.elapsed))
				{
					t.killed = true;
					s_Running.Remove(t);
					if (t.onComplete != null)
					{
						t.onComplete();
					}
				}
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		// -1 loops for ever; each loop restarts from the start values.
		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			t.loops = loops;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}
