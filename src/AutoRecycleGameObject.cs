/*
 * Returns a pooled object to GameObjectPoolMgr after m_DelayTime. Enabling the object or setting
 * delayTime restarts a single one-shot timer, and disabling the object cancels it.
 */
using UnityEngine;
using Qarth;

namespace SydaTia.Game {
	/// <summary>
	/// 对象池中，用于自动回收
	/// delayTime 
	/// </summary>
	public class AutoRecycleGameObject : MonoBehaviour {

		[SerializeField]
		float m_DelayTime = 1f;

		int m_Timer = -1;

		public float delayTime
		{
			get { return m_DelayTime; }
			set {
				m_DelayTime = value;
				StartTimer ();
			}
		}

		void OnEnable ()
		{
			StartTimer ();
		}

		void StartTimer ()
		{
			// A handle above zero means a timer is pending and -1 means none, so the old timer is
			// cancelled first and only one recycle stays scheduled.
			if (m_Timer > 0) {
				CancelTimer ();
			}
			m_Timer = Timer.S.Post2Scale (OnTimerTick, m_DelayTime);
		}

		void OnTimerTick (int tick)
		{
			CancelTimer ();
			GameObjectPoolMgr.S.Recycle (gameObject);
		}

		void OnDisable ()
		{
			CancelTimer ();
		}

		void CancelTimer ()
		{
			if (MonoSingleton.isApplicationQuit) {
				return;
			}
			if (m_Timer > 0) {
				Timer.S.Cancel (m_Timer);
				m_Timer = -1;
			}
		}
	}		
}
