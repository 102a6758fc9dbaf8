/*
 * Handles a fish's Spine skeleton. LoadAnim loads the table's animation asset into the model's
 * child skeleton and hides it. PlayCatchAnim later swaps the sprites out for it.
 */
using Qarth;
using Spine.Unity;
using UnityEngine;

namespace SydaTia.Game
{
	public class FishAnim : BaseComponent
	{
		private SkeletonAnimation m_Anim;
		private FishModel _model;
		private TDFish m_Data;
		private ResLoader m_Loader;
		public FishAnim(FishModel model,TDFish data,ResLoader loader)
		{
			_model = model;
			m_Data = data;
			m_Loader = loader;
		}

		public void LoadAnim(GameObject modelObj)
		{
			m_Anim = modelObj.GetComponentInChildren<SkeletonAnimation>();
			m_Anim.gameObject.SetActive(false);

			var skeletonDataAsset = m_Loader.LoadSync(m_Data.fishAnimation) as SkeletonDataAsset;
			m_Anim.skeletonDataAsset = skeletonDataAsset;
			m_Anim.Initialize(true);
		}

		public void PlayCatchAnim()
		{
			string tmp = m_Anim.skeletonDataAsset.name;
			var tmpArr = tmp.String2ListString("_");
			// The animation name is the first two '_'-separated parts of the asset name, so
			// "a_b_c" gives "a_b". The asset name must contain at least one '_'.
			tmp = string.Format("{0}_{1}",tmpArr[0],tmpArr[1]);
			m_Anim.AnimationState.SetAnimation(0, tmp, true);
			// SetHide(false) turns off both sprite renderers before the skeleton is shown looping
			// on track 0.
			_model.modelRenderer.SetHide(false);
			m_Anim.gameObject.SetActive(true);
		}
	}
}
