/*
 * Turns a fish into a boss that takes three separate knife touches to catch. It shows a
 * world-space HP bar and makes every other fish evade it while it is alive. Hits come through the
 * base class's per-tick knife check, which calls OnKnifeHit on contact and then AfterKnifeHit.
 * m_IsHited is a latch shared by those two hooks and Tick, so one continuous touch costs only one
 * HP. On death or destruction it removes the evade focus, the HP bar and the water-noise effect.
 */
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
	/// <summary>
	/// Boss鱼类
	/// </summary>
	public class BossFish:Fish
	{
		private int m_Hp;	//boss的hp

		private int MAX_HP;
		private HPSliderHandler m_HpSlider;
		private bool m_IsHited;
		private FishAnim m_Anim;
		private int m_WarningTimer = -1;

		public BossFish(ResLoader loader,string prefeb,int id, Vector3 pos,Vector3 endpos):base(loader,prefeb,id,pos,endpos)
		{
			m_Anim = AddComponent<FishAnim>(new FishAnim(m_Model as FishModel,m_Data, loader));
			m_Anim.LoadAnim(m_Model.ObjModel);
		}

		protected override void Start()
		{
			base.Start();
			// MAX_HP is copied from this value before BindHpSlider runs, because the bar is sized
			// with it.
			m_Hp = 3;
			MAX_HP = m_Hp;
			// Replaces the 0.35 set in Fish.Start, so the base call has to come first.
			m_Width = 1.6f;
			
			m_Move.SteerAgent.Mass = 20f;
			m_Move.SteerAgent.MaxVelocity = 0.7f;
			BindHpSlider();
			if (m_WarningTimer > 0)
			{
				TMonoSingleton<Timer>.S.Cancel(m_WarningTimer);
			}
			// Each callback runs AddFishFocus again, so fish present at that moment also get the
			// evade on this boss.
			m_WarningTimer = TMonoSingleton<Timer>.S.Post2Scale(OnWarning,1f,-1);
			AddFishFocus(true);
			TMonoSingleton<EffectControl>.S.ShowWaterNoise(true, 0.5f);
		}

		public override void Tick(float dt)
		{
			base.Tick(dt);
			// A lifted knife has left the boss too, so the next touch counts as a fresh hit.
			if (m_Knife != null && !m_Knife.IsDraw)
			{
				m_IsHited = false;
			}
		}

		protected override void OnKnifeHit()
		{
			// While the latch is set this is the same touch, so no more HP is taken. With Hp 3,
			// the knife must enter the boss three separate times.
			if (m_IsHited)
			{
				return;
			}
			m_Hp--;
			m_HpSlider.Refesh(m_Hp);
			if(m_Hp <= 0)
			{
				m_Hp = 0;
				isUnderWater = false;
				UnBindHpSlider();
				OnCatched(false,2.5f);
				// The model rotation is reset before the catch animation plays.
				m_Model.ObjModel.transform.localRotation = Quaternion.identity;
				m_Anim.PlayCatchAnim();
			}
			m_IsHited = true;
		}

		protected override void AfterKnifeHit()
		{
			// Runs on every tick the knife is drawn, after the hit test. The latch stays set while
			// the tip is within m_Width and clears once it leaves, so entering again counts as a
			// new hit.
			if (isUnderWater && Vector2.Distance(m_Model.TrsModel.position, m_Knife.Nood.transform.position) < m_Width)
			{ 
				m_IsHited = true;
			}
			else
			{
				m_IsHited = false;
			}
		}

		protected override void OnDestroySelf()
		{
			if (m_WarningTimer > 0)
			{
				TMonoSingleton<Timer>.S.Cancel(m_WarningTimer);
				m_WarningTimer = -1;
			}
			AddFishFocus(false);
			TMonoSingleton<EffectControl>.S.ShowWaterNoise(false,1f);
			UnBindHpSlider();
			base.OnDestroySelf();
		}

		protected override void DisposeGC()
		{
			base.DisposeGC();
			m_HpSlider = null;
		}

		private void BindHpSlider()
		{
			m_HpSlider = WorldUIPanel.S.CreateHpSlider(m_Model.TrsModel, MAX_HP);
		}
		private void UnBindHpSlider()
		{
			WorldUIPanel.S.RecycleHpSlider(m_HpSlider);
		}
		private void OnWarning(int count)
		{
			AddFishFocus(true);
		}
		private void AddFishFocus(bool state)
		{
			// Skips the boss itself. Turning the focus off only clears each fish's evade target.
			TMonoSingleton<FishMgr>.S.Fishs.ForEach(p =>{
				if(p != this)
				{
					if (state)
					{
						p.modelMove.AddEvade(this);
					}
					else
					{
						p.modelMove.RemoveEvade();
					}
				}
			});
		}
	}
}
