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
		internal float Delay;
		internal float time;
		internal TrackEntry next;
	}

	// Keeps the animation set on each track; a queued entry follows when the current one ends.
	public class AnimationState
	{
		// The stand-in has no skeleton data, so an animation (one loop of it) is taken to last this long.
		const float NominalDuration = 1f;
		readonly Dictionary<int, TrackEntry> m_Tracks = new Dictionary<int, TrackEntry>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			var e = new TrackEntry { Animation = new Animation { Name = animationName } };
			m_Tracks[trackIndex] = e;
			return e;
		}

		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackEntry last;
			if (!m_Tracks.TryGetValue(trackIndex, out last))
			{
				return SetAnimation(trackIndex, animationName, loop);
			}
			while (last.next != null)
			{
				last = last.next;
			}
			last.next = new TrackEntry { Animation = new Animation { Name = animationName }, Delay = delay };
			return last.next;
		}

		public void Update(float delta)
		{
			foreach (var track in new List<int>(m_Tracks.Keys))
			{
				var e = m_Tracks[track];
				e.time += delta;
				if (e.next != null && e.time >= NominalDuration + e.next.Delay)
				{
					m_Tracks[track] = e.next;
				}
			}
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
