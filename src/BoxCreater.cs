using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
	/// <summary>
	/// Timed creator whose Create asks the FishMgr singleton to spawn a box.
	/// </summary>
	public class BoxCreater : TimeCreater {

		public BoxCreater(float time) : base(time)
		{
			Init (time);
		}

		public override void Create ()
		{
			TMonoSingleton<FishMgr>.S.CreateBox ();
		}
	}
}
