/*
 * Owns the gameplay camera: at singleton init it finds the Camera and CameraShaker among its
 * children, then it can follow a target transform each LateUpdate and drive camera shake through
 * EZCameraShake. Following happens only once AddCamTarget has supplied a target and
 * SetFollowState(true) has been called. Continuous shaking reuses one shake instance that fades in
 * and out, while ShakeExtraOnce adds independent one-shot shakes on top.
 */
using UnityEngine;
using Qarth;
using EZCameraShake;
using DG.Tweening;

namespace SydaTia.Game
{
    public class GameCamMgr : TMonoSingleton<GameCamMgr>
    {
        [SerializeField]
        Transform m_TrsCamTarget;

        [SerializeField]
        private Vector3 m_Offset = new Vector3(0f, 0.5f, -2f);
        [SerializeField]
        private float m_SmoothSpeed = 100f;

        [SerializeField]
        private Vector3 m_ShakeCamParams = new Vector3(2f, 15f, 0.1f);

        private bool m_OpenFollow;

        Camera m_Cam;
        public Camera gameplayCamera
        {
            get {
                return m_Cam;
            }
        }

        CameraShaker m_Shaker;
        CameraShakeInstance m_ShakeInstance; 

        public Vector3 camPosition
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public override void OnSingletonInit()
        {
            m_Cam = GetComponentInChildren<Camera>();
            m_Shaker = GetComponentInChildren<CameraShaker>();
            Log.i("InitCameraMgr");
        }

        public void SetFollowState(bool state)
        {
            m_OpenFollow = state;
        }

        private void LateUpdate()
        {
            if(m_TrsCamTarget != null && m_OpenFollow)
            {
                 // Vector3.Lerp clamps its factor to 1, so with m_SmoothSpeed 100 and a 0.016 s
                 // frame the factor 1.6 snaps the camera straight to target plus offset; smoothing
                 // only shows at lower speeds.
                 transform.position = Vector3.Lerp(transform.position, m_TrsCamTarget.position + m_Offset, m_SmoothSpeed * Time.deltaTime);   
            }
        }

        /// <summary>
        /// Marking the instance for deletion lets the shaker drop it once it fades out, and
        /// clearing the field makes the next StartShakeCam create a new one.
        /// </summary>
        protected void CleanCam()
        {
            m_ShakeInstance.DeleteOnInactive = true;
            m_ShakeInstance = null;
        }

        public void AddCamTarget(Transform trsTarget)
        {
            m_TrsCamTarget = trsTarget;
        }

        public void StartShakeCam(float magn = 0.1f, float rough = 5f, float fadeInTime = 0.2f)
        {
            // The first call creates the instance with DeleteOnInactive false so it survives
            // fading out; later calls only retune magnitude and roughness and fade the same
            // instance back in.
            if (m_ShakeInstance == null) {
                m_ShakeInstance = CameraShaker.Instance.StartShake(magn, rough, fadeInTime);
                m_ShakeInstance.DeleteOnInactive = false;
            } else {
                m_ShakeInstance.ScaleMagnitude = magn;
                m_ShakeInstance.ScaleRoughness = rough;
                m_ShakeInstance.StartFadeIn(fadeInTime);
            }
        }

        public void StopShakeCam(float fadeOutTime = 0.2f)
        {
            if (m_ShakeInstance != null) {
                m_ShakeInstance.StartFadeOut(fadeOutTime);
            }
        }

        public void ShakeExtraOnce(float magn = 0.1f, float rough = 5f, float fadeTime = 0.2f)
        {
            // The same time is used for fade-in and fade-out, and the position and rotation
            // influence come from the shaker's defaults.
            var s = CameraShaker.Instance.ShakeOnce(magn, rough, fadeTime, fadeTime);
            s.PositionInfluence = m_Shaker.DefaultPosInfluence;
            s.RotationInfluence = m_Shaker.DefaultRotInfluence;
        }
    }
}
