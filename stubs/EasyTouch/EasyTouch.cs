// Stand-in for the EasyTouch plug-in (HedgehogTeam.EasyTouch): touch events read from the engine's held touch each frame.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public class Gesture
	{
		// Screen pixels, origin bottom left.
		public Vector2 position;
		public bool isOverGui;
	}

	public class EasyTouch
	{
		public delegate void TouchStartHandler(Gesture gesture);
		public delegate void TouchDownHandler(Gesture gesture);
		public delegate void TouchUpHandler(Gesture gesture);

		// On_TouchStart when a touch begins, On_TouchDown every frame it is held (the first one too), On_TouchUp when it ends.
		public static event TouchStartHandler On_TouchStart;
		public static event TouchDownHandler On_TouchDown;
		public static event TouchUpHandler On_TouchUp;

		static bool s_Held;

		static EasyTouch()
		{
			EngineLoop.preUpdate += Poll;
		}

		static void Poll()
		{
			bool held = Input.mouseHeld;
			var p = Input.mousePosition;
			var gesture = new Gesture { position = new Vector2(p.x, p.y), isOverGui = false };
			if (held && !s_Held && On_TouchStart != null)
			{
				On_TouchStart(gesture);
			}
			if (held && On_TouchDown != null)
			{
				On_TouchDown(gesture);
			}
			if (!held && s_Held && On_TouchUp != null)
			{
				On_TouchUp(gesture);
			}
			s_Held = held;
		}
	}
}
