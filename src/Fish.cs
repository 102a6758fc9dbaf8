/*
 * An ordinary fish. It is built from its table row, loads a model at a start point and sets up
 * steering toward an end point. When caught, it switches to its caught sprite, hands itself to
 * FishMgr and shows its score.
 */
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
	public class Fish : EntityInWater
	{
		protected TDFish m_Data;
		public Fish(ResLoader loader,string prefeb,int id,Vector3 pos,Vector3 endpos):base(loader)
		{
			m_Data = TDFishTable.GetData(id);

			// The model has to load before the move component, which is built from the model
			// object.
			m_Model = AddComponent<FishModel>(new FishModel(loader));
			(m_Model as FishModel).LoadModelObject(prefeb,m_Data,pos);

			m_Move = AddComponent<InWaterMove>(new InWaterMove(m_Model.ObjModel));
			m_Move.LoadMove(endpos, InWaterMoveType.Line);
		}

		public EntityModel modelCtrl
        {
			get
            {
				return m_Model;
            }
        }

		public int GetID()
		{
			return m_Data.id;
		}
		protected override void Start()
		{
			base.Start();
			m_Width = 0.35f;
		}

        protected override void OnDestroySelf()
        {
            base.OnDestroySelf();
			// The model object goes back to the pool after the base teardown.
			TMonoSingleton<GameObjectPoolMgr>.S.Recycle(m_Model.ObjModel);
		}

        protected override void DisposeGC()
		{
			base.DisposeGC();
			m_Knife = null;
			m_Model = null;
			m_Data = null;
		}
		public override void OnCatched(bool needface = true, float dur = 0.3f)
		{
			// The base water effect always runs with the defaults. The needface and dur passed in
			// reach only FishMgr.GetFish.
			base.OnCatched(true, 0.3f);
			m_Move.EnableAutoRotate(false);
			(m_Model as FishModel).modelRenderer.OnGetFish();
			TMonoSingleton<FishMgr>.S.GetFish(this,needface,dur);
			WorldUIPanel.S.CreateScoreText(m_Model.TrsModel, m_Data.fishValue);
		}
	}
}
