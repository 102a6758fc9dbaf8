/*
 * Timed spawner that asks FishMgr each period to create one fish with a random id at a location
 * picked by RandomHelper.Range(0,4).
 */
using Qarth;

namespace SydaTia.Game
{
    public class SingleFishCreater : TimeCreater
    {
        public SingleFishCreater(float time) : base(time)
        {
            Init(time);
        }

        public override void Create()
        {
            TMonoSingleton<FishMgr>.S.CreateFishByLocation(TMonoSingleton<FishMgr>.S.RandomFishId(),RandomHelper.Range(0,4));
        }
    }
}
