using DG.Tweening;
using UnityEngine;

namespace SydaTia.Game
{
	/// <summary>
	/// Noise layer over the water; EffectControl switches it and fades its colour.
	/// </summary>
	public class FbmTextureTest : MonoBehaviour
	{
		public void SetRender(bool state)
		{
			GetComponent<Renderer>().enabled = state;
		}

		public Tweener SetColor(Color color, float duration)
		{
			return GetComponent<Renderer>().material.DOColor(color, duration);
		}
	}
}
