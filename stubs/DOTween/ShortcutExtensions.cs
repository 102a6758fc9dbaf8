// Stand-in for DOTween (DG.Tweening): the shortcut tweens on Transform, SpriteRenderer, Image and Material, and DOKill.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
		{
			var from = Vector3.zero;
			return DOTween.Make(t, duration, () => from = t.localScale, p => t.localScale = from + (endValue - from) * p);
		}

		public static Tweener DOScale(this Transform t, float endValue, float duration)
		{
			return t.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScaleX(this Transform t, float endValue, float duration)
		{
			float from = 0f;
			return DOTween.Make(t, duration, () => from = t.localScale.x, p =>
			{
				var s = t.localScale;
				t.localScale = new Vector3(from + (endValue - from) * p, s.y, s.z);
			});
		}

		public static Tweener DOScaleY(this Transform t, float endValue, float duration)
		{
			float from = 0f;
			return DOTween.Make(t, duration, () => from = t.localScale.y, p =>
			{
				var s = t.localScale;
				t.localScale = new Vector3(s.x, from + (endValue - from) * p, s.z);
			});
		}

		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
		{
			var from = Vector3.zero;
			return DOTween.Make(t, duration, () => from = t.position, p => t.position = from + (endValue - from) * p);
		}

		public static Tweener DOMoveY(this Transform t, float endValue, float duration)
		{
			float from = 0f;
			return DOTween.Make(t, duration, () => from = t.position.y, p =>
			{
				var v = t.position;
				t.position = new Vector3(v.x, from + (endValue - from) * p, v.z);
			});
		}

		// Adds its offset frame by frame, so other moves of the same object still apply.
		public static Tweener DOBlendableLocalMoveBy(this Transform t, Vector3 byValue, float duration)
		{
			var done = Vector3.zero;
			return DOTween.Make(t, duration, () => done = Vector3.zero, p =>
			{
				var now = byValue * p;
				t.localPosition = t.localPosition + (now - done);
				done = now;
			});
		}

		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(t, endValue, duration, mode, false);
		}

		public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(t, endValue, duration, mode, true);
		}

		// Euler angles run from the start by a delta: the shortest way (Fast), the full way (FastBeyond360),
		// or the given angles added (the Add modes).
		static Tweener Rotate(Transform t, Vector3 endValue, float duration, RotateMode mode, bool local)
		{
			var from = Vector3.zero;
			var delta = Vector3.zero;
			return DOTween.Make(t, duration, () =>
			{
				from = (local ? t.localRotation : t.rotation).eulerAngles;
				if (mode == RotateMode.Fast)
				{
					delta = new Vector3(Shortest(from.x, endValue.x), Shortest(from.y, endValue.y), Shortest(from.z, endValue.z));
				}
				else if (mode == RotateMode.FastBeyond360)
				{
					delta = endValue - from;
				}
				else
				{
					// LocalAxisAdd here adds to the Euler angles, unlike DOTween, which rotates
					// about the object's own local axes.
					delta = endValue;
				}
			}, p =>
			{
				var q = Quaternion.Euler(from + delta * p);
				if (local)
				{
					t.localRotation = q;
				}
				else
				{
					t.rotation = q;
				}
			});
		}

		static float Shortest(float a, float b)
		{
			float d = (b - a) % 360f;
			if (d > 180f)
			{
				d -= 360f;
			}
			else if (d < -180f)
			{
				d += 360f;
			}
			return d;
		}

		public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration)
		{
			return Fade(r, () => r.color, c => r.color = c, endValue, duration);
		}

		public static Tweener DOFade(this Image img, float endValue, float duration)
		{
			return Fade(img, () => img.color, c => img.color = c, endValue, duration);
		}

		static Tweener Fade(object target, Func<Color> get, Action<Color> set, float endValue, float duration)
		{
			float from = 0f;
			return DOTween.Make(target, duration, () => from = get().a, p =>
			{
				var c = get();
				set(new Color(c.r, c.g, c.b, from + (endValue - from) * p));
			});
		}

		public static Tweener DOColor(this Material m, Color endValue, float duration)
		{
			var from = Color.clear;
			return DOTween.Make(m, duration, () => from = m.color, p => m.color = new Color(
				from.r + (endValue.r - from.r) * p, from.g + (endValue.g - from.g) * p,
				from.b + (endValue.b - from.b) * p, from.a + (endValue.a - from.a) * p));
		}

		// Kills the tweens made on this object; with complete, they jump to their end and call OnComplete.
		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}
	}
}
