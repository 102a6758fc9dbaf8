/*
 * Drives the boat's Spine skeleton: LoadAnim binds the SkeletonAnimation on the instantiated
 * model, swaps in the skeleton data for a level and loops its idle clip. Levels are 0-based and
 * clamped to the carrier table, while table rows and clip names use level + 1, so level 0 reads
 * row 1 and plays "boat_1_cs".
 */
using UnityEngine;
using Spine.Unity;
using Qarth;
using Spine;

namespace SydaTia.Game
{
	public class BoatAnim
	{
		private BoatModel _model;
		private int m_Level;
		private ResLoader m_loader;
		private SkeletonAnimation _Anim;
		public BoatAnim(BoatModel model, ResLoader loader)
		{
			_model = model;
			m_loader = loader;
		}

		public SkeletonAnimation Anim
		{
			get { return _Anim; }
		}

		public void LoadAnim(GameObject modelObj, int level)
		{
			m_Level = level;
			// Clamping to 0..count-1 keeps level + 1 on an existing row; with 5 rows, level 7
			// becomes 4 and loads row 5.
			m_Level = Mathf.Clamp (m_Level, 0, TDCarrierTable.count - 1);
			_Anim = modelObj.GetComponent<SkeletonAnimation>();
			LoadBoatAnim (m_Level);
			PlayIdleAnim();
		}

        void LoadBoatAnim(int level)
        {
            TDCarrier tdCarrier = TDCarrierTable.GetData (level + 1);
            SkeletonDataAsset skinAnimData = m_loader.LoadSync (tdCarrier.carrierRes) as SkeletonDataAsset;
            _Anim.skeletonDataAsset = skinAnimData;
			// Rebuilds the skeleton from the new data asset so the level's look takes effect
			// before any clip is set.
			_Anim.Initialize (true);
        }

		public void PlayIdleAnim()
		{
			_Anim.AnimationState.SetAnimation(0, "boat_" + (m_Level + 1) +"_cs", true);
		}

		public void PlayTankAnim()
		{
			// Track 1 without looping, so it plays over the looping idle on track 0 instead of
			// replacing it.
			_Anim.AnimationState.SetAnimation(1, "boat_" + (m_Level + 1) +"_yx", false);
		}

		public Bone GetTankBone()
		{
			return _Anim.skeleton.FindBone ("boat_" + (m_Level + 1) + "_yx");
		}

		public void LevelUp()
		{
			// Takes the level from saved core data rather than incrementing, so coreLvl must
			// already hold the new level.
			m_Level = DataClassHandler<GameData>.data.coreData.coreLvl;
			m_Level = Mathf.Clamp (m_Level, 0, TDCarrierTable.count - 1);
			LoadBoatAnim (m_Level);
			PlayLevelUpEffect ();
			PlayIdleAnim ();
		}

		public void PlayLevelUpEffect()
		{
			TMonoSingleton<EffectControl>.S.PlayBoatUpEffect (_model.TrsModel, 1);
		}

	}
}
