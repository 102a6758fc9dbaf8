/*
 * Base for components attached to an EntityBase: InitComponent stores the owner, and Start, Tick,
 * OnDestroy and OnDrawGizmos are empty hooks for subclasses.
 */
using UnityEngine;

namespace SydaTia.Game{
	public class BaseComponent {
		protected EntityBase m_Owner;

		public BaseComponent(){
		}

		public virtual void InitComponent(EntityBase owner)
		{
			m_Owner = owner;
		}

		public virtual void Start(){}

		public virtual void Tick(float deltaTime){}

		public virtual void OnDestroy(){}

		public virtual void OnDrawGizmos(){}
	}
}
