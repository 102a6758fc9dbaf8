using UnityEngine;
using DG.Tweening;
using Qarth;

namespace SydaTia.Game
{
	/// <summary>
	/// Timed creator whose Create asks the FishMgr singleton to spawn a group of fish.
	/// </summary>
	public class FishGroupCreater : TimeCreater {

		public FishGroupCreater(float time) : base(time)
		{
			Init (time);
		}

		public override void Create ()
		{
			TMonoSingleton<FishMgr>.S.CreateFishGroup ();
		}
	}
}
