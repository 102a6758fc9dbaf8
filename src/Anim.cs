/*
 * Builds DOTween sequences for looping UI and sprite effects: a breathing pulse, a jelly squash, a
 * back-and-forth wobble and a fade-in grow. Each method reads the transform's current scale or
 * rotation as its base, appends tweens to a new Sequence and returns it, so the caller decides
 * what to do with it afterwards. Because the base is read at call time, a transform that is still
 * mid-animation becomes the new base.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace SydaTia.Game
{
	public class Anim
	{
		public Anim ()
		{
		}


		/// <summary>
		/// 按钮呼吸效果
		/// </summary>
		/// <param name="transform">Transform.</param>
		/// <param name="loop"> 循环次数, 小于零为循环调用. </param>
		public static Sequence PlayBreathEffect (Transform transform, float duration, int loop = -1)
		{
			var originalScale = transform.localScale;
			// The pulse runs between 95% and 110% of the starting scale, so a scale of 1 cycles
			// 0.95 → 1.1 → 0.95.
			var minScale = originalScale * 0.95f;
			// The scale snaps to the low point first, so the first tween starts from where each
			// loop ends and the loop has no visible jump.
			transform.localScale = minScale;

			var seq = DOTween.Sequence ();
			seq.Append (transform.DOScale (originalScale * 1.1f, duration).SetEase (Ease.InOutSine));
			seq.Append (transform.DOScale (minScale, duration).SetEase (Ease.InOutSine));
			// In DOTween a loop count of -1 repeats forever, which is what the default value
			// gives.
			seq.SetLoops (loop);
			// The sequence-level ease is linear, so each inner tween keeps its own InOutSine
			// curve.
			seq.SetEase (Ease.Linear);

			return seq;
		}

		/// <summary>
		/// 按钮广告果冻效果
		/// </summary>
		/// <param name="transform">Transform.</param>
		/// <param name="loop">Loop.</param>
		public static Sequence PlayJellyEffect (Transform transform, int loop = -1)
		{
			var originalScale = transform.localScale;

			var seq = DOTween.Sequence ();
			// One cycle takes 0.6 s: grow to 110% in 0.2 s, return in 0.1 s, squash to 80% in 0.2
			// s, then return in 0.1 s.
			seq.Append (transform.DOScale (originalScale * 1.1f, 0.2f));
			seq.Append (transform.DOScale (originalScale, 0.1f));
			seq.Append (transform.DOScale (originalScale * 0.8f, 0.2f));
			seq.Append (transform.DOScale (originalScale, 0.1f));
			seq.SetLoops (loop);

			return seq;
		}

		/// <summary>
		/// 图片旋转效果
		/// </summary>
		/// <param name="transform">Transform.</param>
		/// <param name="loop">Loop.</param>
		public static Sequence PlayRotateEffect (Transform transform, float degree, float duration, int loop = -1)
		{
			var originalRotation = transform.localRotation;

			var seq = DOTween.Sequence ();
			// LocalAxisAdd turns by degree relative to the current angle, and the Fast tween
			// returns to the captured angle. One cycle is +degree, back, -degree, back, taking
			// four times duration.
			seq.Append (transform.DOLocalRotate (new Vector3 (0, 0, degree), duration, RotateMode.LocalAxisAdd));
			seq.Append (transform.DOLocalRotate (originalRotation.eulerAngles, duration, RotateMode.Fast));
			seq.Append (transform.DOLocalRotate (new Vector3 (0, 0, -degree), duration, RotateMode.LocalAxisAdd));
			seq.Append (transform.DOLocalRotate (originalRotation.eulerAngles, duration, RotateMode.Fast));
			seq.SetLoops (loop);

			return seq;
		}

		/// <summary>
		/// spriteRenderer 渐入变大 一
		/// </summary>
		/// <param name="transform">Transform.</param>
		/// <param name="duration">Duration.</param>
		public static Sequence PlayLargenEffect (Transform transform, float duration)
		{
			// The transform starts at zero scale and fully transparent white, which overwrites any
			// tint already on the sprite. The transform needs a SpriteRenderer, or the color line
			// throws.
			transform.localScale = Vector3.zero;
			var spriteRenderer = transform.GetComponent<SpriteRenderer> ();
			spriteRenderer.color = new Color (1f, 1f, 1f, 0f);

			// This fade tween is not appended to the sequence, so pausing or killing the returned
			// sequence leaves the fade running.
			spriteRenderer.DOFade (1f, duration);

			var seq = DOTween.Sequence ();
			seq.Append (transform.DOScale (Vector3.one, duration));
			seq.SetEase (Ease.InOutQuad);

			return seq;
		}
	}
}
