/*
 * Base class for anything swimming that the knife can catch. Each tick while active, it measures
 * the 2D distance from its model to the knife tip. If the entity is still under water and closer
 * than m_Width, that counts as a hit. Subclasses set m_Model, m_Move and m_Width and override the
 * hit hooks. A default hit brings the entity to the surface and catches it.
 */
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
	public class EntityInWater : EntityBase
	{
		protected KnifeLine m_Knife;
		protected float m_Width;
		protected bool isUnderWater;
		protected bool hasShow;
		protected ResLoader m_Loader;
		protected EntityModel m_Model;
		protected InWaterMove m_Move;
		public EntityInWater(ResLoader loader)
		{
			this.m_Loader = loader;
			isUnderWater = true;
		}
		public InWaterMove modelMove
		{
			get
			{
				return m_Move;
			}
		}
		protected override void Start()
		{
			base.Start();
			// The knife must be set here before the first tick, because CheckOnKnife reads it
			// without a null check.
			if(m_Knife == null)
				m_Knife = TMonoSingleton<EffectControl>.S.Knife;
		}
		protected override void DisposeGC()
		{
			base.DisposeGC();
			m_Knife = null;
			m_Move = null;
		}
		public override void Tick(float dt)
		{
			base.Tick(dt);
			if (this._eEntityState == EntityStateEnum.Active)
			{
				CheckOnKnife();
			}
		}
		public void CallRemove()
		{
			TMonoSingleton<FishMgr>.S.RemoveEntity(this);
		}
		private void CheckOnKnife()
		{
			// AfterKnifeHit runs on every tick the knife is drawn, whether or not there was a hit.
			if (m_Model != null && m_Model.TrsModel != null && m_Knife.IsDraw)
			{
				if (isUnderWater && Vector2.Distance(m_Model.TrsModel.position, m_Knife.Nood.transform.position) < m_Width)
				{
					OnKnifeHit();
				}
				AfterKnifeHit();
			}
		}
		private void CheckInScreen()
		{
			// An entity is removed only after it has first been on screen and then left it.
			if (!hasShow)
			{
				if (IsInScreen())
				{
					hasShow = true;
				}
			}
			else if (!IsInScreen())
			{
				TMonoSingleton<FishMgr>.S.RemoveEntity(this);
			}
		}
		private bool IsInScreen(float d = 2f)
		{
			if(m_Model != null && m_Model.TrsModel != null)
			{
				// With the default d of 2, x must stay within ±5.5 and y within ±9.2.
				if(m_Model.TrsModel.position.x <= 3.5f+d &&
					m_Model.TrsModel.position.x >= -3.5f-d &&
					m_Model.TrsModel.position.y <= 7.2f+d &&
					m_Model.TrsModel.position.y >= -7.2f-d)
				{
					return true;
				}
			}
			return false;
		}
		protected virtual void OnKnifeHit()
		{
			// Clearing isUnderWater stops later ticks from hitting the entity again.
			isUnderWater = false;
			OnCatched(true, 0.3f);
		}

		protected virtual void AfterKnifeHit() { }

		public virtual void OnCatched(bool needface = true,float dur = 0.3f)
		{
			if (m_Model != null)
				TMonoSingleton<EffectControl>.S.PlayWaterEffect(m_Model.TrsModel.position);
		}
	}
}
