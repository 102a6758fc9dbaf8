/*
 * Shows the touch trail. A touch that starts outside the GUI moves the KnifeNood to the touch
 * point at z -20 and turns drawing on. Any release turns drawing off, and each frame passes the
 * flag to the node. The EasyTouch handlers are added in Start and removed in OnDestroy.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

namespace SydaTia.Game
{
	public class KnifeLine : MonoBehaviour {
		[SerializeField]
		KnifeNood m_Nood;

		bool m_isDrawing;

		public KnifeNood Nood
		{
			get { return m_Nood; }
		}

		public bool IsDraw
		{
			get { return m_isDrawing; }
		}

		void Start()
		{
			EasyTouch.On_TouchDown += OnTouchDown;
			EasyTouch.On_TouchUp += OnTouchUp;
		}

		void OnDestroy()
		{
			EasyTouch.On_TouchDown -= OnTouchDown;
			EasyTouch.On_TouchUp -= OnTouchUp;
		}

		void OnTouchDown(Gesture gesture)
		{
			if (gesture.isOverGui) {
				return;
			}

			// The position comes from Input.mousePosition rather than from the gesture.
			Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			pos = new Vector3 (pos.x, pos.y, -20f);
			m_Nood.transform.position = pos;
			m_isDrawing = true;
		}

		void OnTouchUp(Gesture gesture)
		{
			m_isDrawing = false;
		}

		void Update()
		{
			m_Nood.SetDraw (m_isDrawing);
		}
	}
}
