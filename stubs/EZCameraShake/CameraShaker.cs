// Stand-in for the EZ Camera Shake plug-in (EZCameraShake): plain; it keeps the shake settings and moves nothing.
using UnityEngine;

namespace EZCameraShake
{
	public class CameraShaker : MonoBehaviour
	{
		public static CameraShaker Instance;

		public Vector3 DefaultPosInfluence = new Vector3(0.15f, 0.15f, 0.15f);
		public Vector3 DefaultRotInfluence = new Vector3(1f, 1f, 1f);

		void Awake()
		{
			Instance = this;
		}

		// A shake that lasts until it is faded out.
		public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime)
		{
			var s = new CameraShakeInstance();
			s.PositionInfluence = DefaultPosInfluence;
			s.RotationInfluence = DefaultRotInfluence;
			s.StartFadeIn(fadeInTime);
			return s;
		}

		public CameraShakeInstance ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
		{
			var s = StartShake(magnitude, roughness, fadeInTime);
			s.StartFadeOut(fadeOutTime);
			return s;
		}
	}

	public class CameraShakeInstance
	{
		public float ScaleMagnitude = 1f;
		public float ScaleRoughness = 1f;
		public Vector3 PositionInfluence;
		public Vector3 RotationInfluence;
		public bool DeleteOnInactive = true;

		// Nothing shakes in this stand-in, so fading has nothing to change.
		public void StartFadeIn(float fadeInTime)
		{
		}

		public void StartFadeOut(float fadeOutTime)
		{
		}
	}
}
