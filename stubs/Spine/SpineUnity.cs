// Stand-in for the Spine Unity runtime (Spine.Unity): plain; the skeleton component, its data asset and bone positions.
using UnityEngine;

namespace Spine.Unity
{
	// A placeholder asset (Resources.Load gives one named after its file).
	public class SkeletonDataAsset : ScriptableObject
	{
	}

	public class SkeletonAnimation : MonoBehaviour
	{
		public SkeletonDataAsset skeletonDataAsset;
		Spine.AnimationState m_State;
		Skeleton m_Skeleton;

		public Spine.AnimationState AnimationState
		{
			get { return m_State ?? (m_State = new Spine.AnimationState()); }
		}

		public Skeleton skeleton
		{
			get { return m_Skeleton ?? (m_Skeleton = new Skeleton()); }
		}

		// Starts afresh from the data asset: no animation on any track.
		public void Initialize(bool overwrite)
		{
			if (overwrite || m_State == null)
			{
				m_State = new Spine.AnimationState();
				m_Skeleton = new Skeleton();
			}
		}
	}

	public static class SkeletonExtensions
	{
		// Bones are not posed here, so a bone is where the skeleton's object is.
		public static Vector3 GetWorldPosition(this Bone bone, Transform spineGameObjectTransform)
		{
			return spineGameObjectTransform.position;
		}
	}
}
