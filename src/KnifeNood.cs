/*
 * Turns the trail particle and renderer on or off together; when turned off it also parks the node
 * far away at (-100000, -100000).
 */
using UnityEngine;

namespace SydaTia.Game
{
	public class KnifeNood : MonoBehaviour {
		[SerializeField]
		GameObject m_Particle;

		[SerializeField]
		TrailRenderer m_Renderer;

		public void SetDraw(bool isActive)
		{
			m_Particle.gameObject.SetActive (isActive);
			m_Renderer.enabled = isActive;
			if (!isActive) {
				transform.position = new Vector3 (-10 * 10000f, -10 * 10000f, 0);
			}
		}
	}
}
