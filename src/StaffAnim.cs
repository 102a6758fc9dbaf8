/*
 * Drives the staff's Spine skeleton, choosing clips and bones by type: type 1 uses the "b_" names
 * and every other type uses the "f_" names. LoadAnim binds the SkeletonAnimation on the model and
 * starts the idle loop, so it must run before the other methods.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

namespace SydaTia.Game
{
	public class StaffAnim
	{
		private StaffModel _model;
		private SkeletonAnimation _Anim;
		private int m_type;
		public StaffAnim(StaffModel model, int type)
		{
			_model = model;
			m_type = type;
		}

		public SkeletonAnimation Anim
		{
			get { return _Anim; }
		}

		public void LoadAnim(GameObject modelObj)
		{
			_Anim = modelObj.GetComponent<SkeletonAnimation>();
			PlayIdleAnim();
		}

		public void PlayIdleAnim()
		{
            if (m_type == 1)
            {
                _Anim.AnimationState.SetAnimation(0, "b_cat_1", true);
            }
            else
            {
                _Anim.AnimationState.SetAnimation(0, "f_cat_1", true);
            }
		}

		public void PlayFishAnim()
		{
			if (m_type == 1) {
				_Anim.AnimationState.SetAnimation (0, "b_cat_2", false);
				// The idle loop is queued right after the one-shot catch clip on track 0, so the
				// cat returns to idle without another call.
				_Anim.AnimationState.AddAnimation (0, "b_cat_1", true, 0f);
			} else {
				_Anim.AnimationState.SetAnimation (0, "f_cat_2", false);
				_Anim.AnimationState.AddAnimation (0, "f_cat_1", true, 0f);
			}
		}

		public Vector3 GetFishNodePos()
		{
			Bone bone;
			if (m_type == 1) {
				bone = _Anim.skeleton.FindBone ("b_fish");
			} else {
				bone = _Anim.skeleton.FindBone ("f_fish");
			}

			// Refreshes the bone so its world position matches the current pose, then converts it
			// through the model transform.
			bone.Update ();
			Vector3 pos = bone.GetWorldPosition (_model.GetTrans());
			return pos;
		}
	}
}
