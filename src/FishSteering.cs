/*
 * Moves a fish using Steer2D components on its model object. LoadMove sets up an Arrive toward the
 * end point, and arrival removes the owning entity. Evade behaviour can be added against a target
 * fish and cleared later.
 */
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
	/// <summary>
	/// 鱼的控制类
	/// </summary>
	public enum InWaterMoveType
	{
		Line,
		Random
	}
	public class InWaterMove : BaseComponent
	{
		private GameObject m_ObjFish;

		private Steer2D.Arrive m_Seeker;
		private Steer2D.SteeringAgent m_Agent;
		public InWaterMove(GameObject obj)
		{
			m_ObjFish = obj;
		}

		public Steer2D.SteeringAgent SteerAgent
        {
			get
            {
				return m_Agent;
            }
        }

		public void LoadMove(Vector3 endPos, InWaterMoveType movetype)
		{
			if(m_ObjFish == null)
			{
				Log.e("agent no object");
			}
			m_Agent =  m_ObjFish.GetComponent<Steer2D.SteeringAgent>();
			// Friction is set to zero.
			m_Agent.Friction = 0f;

			m_Seeker = m_ObjFish.AddMissingComponent<Steer2D.Arrive>();
			m_Seeker.SlowRadius = 0;	//让到特定位置的时候减速圈.
			// The fish stops within 0.5 of the target. ArriveCB needs m_Owner to be an
			// EntityInWater.
			m_Seeker.StopRadius = 0.5f;	//当这个位置比较大的时候,为了视觉效果就先移除了.
			m_Seeker.TargetPoint = endPos; //目标点写为x.
			m_Seeker.Init();
			m_Seeker.ArriveCB = ()=> {
                (m_Owner as EntityInWater).CallRemove();
            };

			EnableAutoRotate(true);
		}

		public void AddFlock(float radius = 1f)
		{
			if(m_ObjFish != null)
			{
				Steer2D.Flock flock = m_ObjFish.AddMissingComponent<Steer2D.Flock>();
				flock.Weight = 1f;
				flock.NeighbourRadius = radius;
				flock.AlignmentWeight = 0.5f;
			}
		}

		public void AddEvade(Fish tarFish)
		{
			if (m_ObjFish != null)
			{
				// Reuses an existing Evade component if there is one. It flees within radius 2 of
				// the target fish's agent at weight 2.
				Steer2D.Evade evade = m_ObjFish.AddMissingComponent<Steer2D.Evade>();
				evade.Weight = 2f;
				evade.TargetAgent = tarFish.modelMove.SteerAgent;
				evade.FleeRadius = 2f;
			}
		}

		public void RemoveEvade()
		{
			if (m_ObjFish != null)
			{
				var tmp = m_ObjFish.GetComponent<Steer2D.Evade>();
				if(tmp != null)
				{
					// The component stays on the object, and only its target is cleared.
					tmp.TargetAgent = null;
				}
			}
		}

		public void EnableAutoRotate(bool isMove)
		{
			m_Agent.RotateSprite = isMove;
		}

	}
}
