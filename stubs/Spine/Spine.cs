// Stand-in for the Spine runtime (Spine): plain; animation state per track and bones, nothing is posed or drawn.
using System.Collections.Generic;

namespace Spine
{
	public class Animation
	{
		public string Name;
	}

	public class TrackEntry
	{
		public Animation Animation;
	}

	// Keeps the animation set on each track, and those queued after it; nothing plays here.
	public class AnimationState
	{
		readonly Dictionary<int, List<TrackEntry>> m_Tracks = new Dictionary<int, List<TrackEntry>>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			m_Tracks[trackIndex] = new List<TrackEntry>();
			return AddAnimation(trackIndex, animationName, loop, 0f);
		}

		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			List<TrackEntry> track;
			if (!m_Tracks.TryGetValue(trackIndex, out track))
			{
				m_Tracks[trackIndex] = track = new List<TrackEntry>();
			}
			var e = new TrackEntry { Animation = new Animation { Name = animationName } };
			track.Add(e);
			return e;
		}
	}

	public class Bone
	{
		// Nothing is posed here.
		public void Update()
		{
		}
	}

	public class Skeleton
	{
		// The stand-in knows no bone names, so every name gives a bone.
		public Bone FindBone(string boneName)
		{
			return new Bone();
		}
	}
}
