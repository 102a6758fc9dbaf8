// Stand-in for the Steer2D plug-in (Steer2D): the Arrive, Evade and Flock behaviours.
using System;
using UnityEngine;

namespace Steer2D
{
	// Seeks TargetPoint, slows inside SlowRadius, and inside StopRadius stops and calls ArriveCB once.
	public class Arrive : SteeringBehaviour
	{
		public Vector2 TargetPoint;
		public float SlowRadius = 1f;
		public float StopRadius = 0.1f;
		public Action ArriveCB;
		bool m_Arrived;

		public void Init()
		{
			m_Arrived = false;
		}

		public override Vector2 GetForce(SteeringAgent agent)
		{
			var pos = agent.transform.position;
			var toTarget = TargetPoint - new Vector2(pos.x, pos.y);
			float dist = toTarget.magnitude;
			if (dist <= StopRadius)
			{
				if (!m_Arrived)
				{
					m_Arrived = true;
					if (ArriveCB != null)
					{
						ArriveCB();
					}
				}
				return Steer(agent, Vector2.zero);
			}
			float speed = agent.MaxVelocity;
			if (dist < SlowRadius)
			{
				speed *= dist / SlowRadius;
			}
			return Steer(agent, toTarget / dist * speed);
		}
	}

	// Flees TargetAgent while it is within FleeRadius.
	public class Evade : SteeringBehaviour
	{
		public SteeringAgent TargetAgent;
		public float FleeRadius = 2f;

		public override Vector2 GetForce(SteeringAgent agent)
		{
			if (TargetAgent == null)
			{
				return Vector2.zero;
			}
			var a = agent.transform.position;
			var b = TargetAgent.transform.position;
			var away = new Vector2(a.x - b.x, a.y - b.y);
			float dist = away.magnitude;
			if (dist >= FleeRadius)
			{
				return Vector2.zero;
			}
			var dir = dist > 1e-4f ? away / dist : Vector2.up;
			return Steer(agent, dir * agent.MaxVelocity);
		}
	}

	// Holds its settings only; it adds no force.
	public class Flock : SteeringBehaviour
	{
		public float NeighbourRadius = 1f;
		public float AlignmentWeight = 1f;
	}
}
