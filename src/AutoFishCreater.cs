/*
 * Timed creator whose Create makes the boat's staff catch a fish, reached through the BoatMgr
 * singleton.
 */
using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
	public class AutoFishCreater : TimeCreater {

		public AutoFishCreater(float time) : base(time)
		{
			Init (time);
		}

		public override void Create ()
		{
			TMonoSingleton<BoatMgr>.S.GetBoat ().GetStaff ().GetFish ();
		}
	}
}
