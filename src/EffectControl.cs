/*
 * Manages the scene's visual effects. At init it loads three prefabs into object pools. After that
 * it hands out pooled splashes, star bursts and boss splashes, toggles the water renderers for
 * quality, tints the refractive water per map and fades a noise overlay. InitEffectControl must
 * run before any Play call, because the loader and pools are set up there. Entities read the knife
 * line through this class.
 */
using DG.Tweening;
using Qarth;
using Steer2D;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// 效果管理器
    /// </summary>
    public class EffectControl : TMonoSingleton<EffectControl>
    {
        [SerializeField]
        private Transform m_EffectRoot;
        [SerializeField]
        private KnifeLine m_Knife;
        private ResLoader m_ResLoader;
        [SerializeField]
        private Renderer m_WaterRefractRender;

		[SerializeField]
		private Renderer m_Water2dRender;
		[SerializeField]
		private FbmTextureTest m_WaterNoise;
		private bool m_WaterEffRendering;

		public KnifeLine Knife
        {
			get
            {
				return m_Knife;
            }
        }

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="loader"></param>
		public void InitEffectControl(ResLoader loader)
		{
			Log.i("InitEffectControl.");
			m_ResLoader = loader;
			Init();
        }

        private void Init()
        {
			var tmpObj = m_ResLoader.LoadSync("WaterEffect") as GameObject;
			TMonoSingleton<GameObjectPoolMgr>.S.AddPool("WaterEffect", tmpObj, 30, 10);
			tmpObj = m_ResLoader.LoadSync("PS_Stars") as GameObject;
			TMonoSingleton<GameObjectPoolMgr>.S.AddPool("PS_Stars", tmpObj, 10, 2);
			tmpObj = m_ResLoader.LoadSync("PS_BossSplash") as GameObject;
			TMonoSingleton<GameObjectPoolMgr>.S.AddPool("PS_BossSplash", tmpObj, 10, 2);

			// Starting from the refract renderer's current state makes SwitchQuality flip from
			// what is actually shown. Both water renderers then follow this one flag.
			m_WaterEffRendering = m_WaterRefractRender.enabled;
		}

		protected void PlayParticleSystem(GameObject p, Vector3 position)
		{
			ParticleSystem ps = p.GetComponent<ParticleSystem>();
			// Clearing first removes particles left from an earlier play.
			ps.Clear();
			ps.transform.SetParent(m_EffectRoot);
			ps.transform.position = position;
			ps.Play();
		}
		/// <summary>
		/// 切换质量
		/// </summary>
		public void SwitchQuality()
		{
			m_WaterEffRendering =! m_WaterEffRendering;
			m_WaterRefractRender.enabled = m_WaterEffRendering;
			m_Water2dRender.enabled = m_WaterEffRendering;
		}
		/// <summary>
		/// 添加水花动画
		/// </summary>
		/// <param name="pos"></param>
		public void PlayWaterEffect(Vector3 pos,float duration = 0.5f)
		{
			GameObject effect = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("WaterEffect");
			effect.transform.SetParent(m_EffectRoot);
			effect.transform.position = pos;
			effect.transform.localScale = Vector3.zero;
			// A pooled object may still carry tweens from its last use, so the transform and
			// sprite tweens are killed before new ones start.
			effect.transform.DOKill(false);
			var spr = effect.GetComponent<SpriteRenderer>();
			spr.DOKill(false);
			spr.color = new Color(spr.color.r,spr.color.g,spr.color.b,0f);
			// Alpha goes from 0 to 1 over duration and back to 0 over another duration, while
			// scale grows from 0 to 1.5 over duration·2. With duration 0.5 it fades in by 0.5 s
			// and out by 1 s, and it goes back to the pool when the scale tween ends at 1 s.
			spr.DOFade(1f, duration).OnComplete(() =>
			{
				spr.DOFade(0f, duration);
			});
			effect.transform.DOScale(Vector3.one * 1.5f, duration*2f).OnComplete(()=>
			{
				TMonoSingleton<GameObjectPoolMgr>.S.Recycle(effect);
			});
		}

		public void PlayBoatUpEffect(Transform parent,int lvlScale = 1)
		{
			GameObject effect = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("PS_Stars");
			effect.transform.SetParent(parent);
			effect.transform.localPosition = Vector3.zero;
			effect.transform.localScale = Vector3.one * lvlScale;
			effect.AddMissingComponent<ParticleCtrller>();
		}

		public void PlayBigFishEffect(Transform parent,Vector3 offset,int lvlScale = 1)
        {
			GameObject effect = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("PS_BossSplash");
			effect.transform.SetParent(parent);
			effect.transform.localPosition = offset;
			effect.transform.localScale = Vector3.one * lvlScale;
			effect.AddMissingComponent<ParticleCtrller>();
		}
		/// <summary>
		/// 修改水面颜色
		/// </summary>
		/// <param name="id"></param>
		public void ChangeWaterColor(int id, float duration = 0f)
		{
			var tmpData = TDMapTable.GetData(id);
			// An unknown map id leaves the color as it is.
			if (tmpData != null)
			{
				// Keeps the alpha of the shared material and replaces only RGB. Writes go to
				// .material, the renderer's own instance.
				Color tmpColor = new Color(tmpData.WaterColor.r,tmpData.WaterColor.g,tmpData.WaterColor.b, m_WaterRefractRender.sharedMaterial.color.a);
				if (duration > 0f)
					m_WaterRefractRender.material.DOColor(tmpColor, duration);
				else
					m_WaterRefractRender.material.color = tmpColor;
			}
        }

        public void ShowWaterNoise(bool state,float duration = 1f)
		{
			if (state)
			{
				// Showing turns rendering on before fading to black. Hiding fades to clear and
				// turns rendering off only when that tween completes, so both transitions can be
				// seen.
				m_WaterNoise.SetRender(state);
				m_WaterNoise.SetColor(Color.black, duration);
			}
			else
			{
				m_WaterNoise.SetColor(Color.clear,duration).OnComplete(()=> 
				{
					m_WaterNoise.SetRender(state);
				});
			}
		}
    }
}
