// Stand-in for the Steer2D plug-in (Steer2D): the agent that moves its object by the forces of its behaviours.
using UnityEngine;

namespace Steer2D
{
	public class SteeringAgent : MonoBehaviour
	{
		public float Mass = 1f;
		public float MaxVelocity = 2f;
		// Share of the velocity lost per second.
		public float Friction = 0f;
		public bool RotateSprite = true;
		public Vector2 CurrentVelocity;

		void Update()
		{
			float dt = Time.deltaTime;
			var force = Vector2.zero;
			foreach (var b in GetComponents<SteeringBehaviour>())
			{
				if (b.enabled)
				{
					force += b.GetForce(this) * b.Weight;
				}
			}
			CurrentVelocity += force / Mass * dt;
			CurrentVelocity *= Mathf.Max(0f, 1f - Friction * dt);
			if (CurrentVelocity.magnitude > MaxVelocity)
			{
				CurrentVelocity = CurrentVelocity.normalized * MaxVelocity;
			}
			var pos = transform.position;
			transform.position = new Vector3(pos.x + CurrentVelocity.x * dt, pos.y + CurrentVelocity.y * dt, pos.z);
			// The object's x axis points along the heading (its sprites, turned -90, then face it with their up axis).
			if (RotateSprite && CurrentVelocity.sqrMagnitude > 1e-6f)
			{
				transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(CurrentVelocity.y, CurrentVelocity.x) * Mathf.Rad2Deg);
			}
		}
	}

	public abstract class SteeringBehaviour : MonoBehaviour
	{
		// How fast a behaviour pulls the velocity to the one it wants: about a tenth of a second at mass 1.
		protected const float Responsiveness = 10f;

		public float Weight = 1f;

		public virtual Vector2 GetForce(SteeringAgent agent)
		{
			return Vector2.zero;
		}

		protected static Vector2 Steer(SteeringAgent agent, Vector2 desiredVelocity)
		{
			return (desiredVelocity - agent.CurrentVelocity) * Responsiveness;
		}
	}
}
