// Stand-in for the EasyTouch plug-in (HedgehogTeam.EasyTouch): touch events read from the engine's held touch each frame.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public class Gesture
	{
		public bool isOverGui;
	}

	public class EasyTouch
	{
		public delegate void TouchDownHandler(Gesture gesture);
		public delegate void TouchUpHandler(Gesture gesture);

		// On_TouchDown every frame a touch is held (the first one too), On_TouchUp when it ends.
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
			var gesture = new Gesture { isOverGui = false };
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
