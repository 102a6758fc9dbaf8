using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game
{
	public enum EntityStateEnum
	{
		None,
		Active,
		Destroyed,
	}

	/// <summary>
	/// Base of every ticked entity; registers itself with EntityMgr and ticks its components.
	/// </summary>
	public class EntityBase
	{
		protected EntityStateEnum _eEntityState = EntityStateEnum.None;
		private List<BaseComponent> m_Components = new List<BaseComponent>();

		public int EntityID { get; set; }

		public EntityBase()
		{
			TSingleton<EntityMgr>.S.RegisterEntity(this);
		}

		public T AddComponent<T>(T component) where T : BaseComponent
		{
			component.InitComponent(this);
			m_Components.Add(component);
			return component;
		}

		protected virtual void Start()
		{
			m_Components.ForEach(p => p.Start());
		}

		/// <summary>
		/// The first tick starts the entity and makes it active.
		/// </summary>
		public virtual void Tick(float dt)
		{
			if (_eEntityState == EntityStateEnum.None)
			{
				Start();
				_eEntityState = EntityStateEnum.Active;
			}
			for (int i = 0; i < m_Components.Count; i++)
			{
				m_Components[i].Tick(dt);
			}
		}

		/// <summary>
		/// Acts once only: OnDestroySelf, then the entity leaves EntityMgr, which disposes it.
		/// </summary>
		public static void DestroySelf(EntityBase entity)
		{
			if (entity == null || entity._eEntityState == EntityStateEnum.Destroyed)
			{
				return;
			}
			entity._eEntityState = EntityStateEnum.Destroyed;
			entity.OnDestroySelf();
			TSingleton<EntityMgr>.S.UnRegisterEntity(entity);
		}

		protected virtual void OnDestroySelf()
		{
		}

		public void Dispose()
		{
			m_Components.ForEach(p => p.OnDestroy());
			m_Components.Clear();
			DisposeGC();
		}

		protected virtual void DisposeGC()
		{
		}
	}
}
