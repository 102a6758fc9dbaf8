/*
 * Timed creator whose Create asks the FishMgr singleton to spawn a boss fish.
 */
using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
	public class BossFishCreater : TimeCreater {

		public BossFishCreater(float time) : base(time)
		{
			Init (time);
		}

		public override void Create ()
		{
			TMonoSingleton<FishMgr>.S.CreateBossFish ();
		}
	}
}
