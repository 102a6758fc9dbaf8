/*
 * Floating box entity: it loads its model at pos and moves in a straight line toward endpos
 * without auto-rotating. A knife hit takes it out of the water, plays a splash, removes it from
 * FishMgr and sends OnBoxAdd with the coin box type.
 */
using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
	public class Box : EntityInWater{

		public Box(ResLoader loader, string prefeb, int id, Vector3 pos, Vector3 endpos) : base(loader)
		{
			m_Model = AddComponent<BoxModel>(new BoxModel (loader));
			(m_Model as BoxModel).LoadModelObject (prefeb, pos);
			m_Move = AddComponent<InWaterMove> (new InWaterMove (m_Model.ObjModel));
			m_Move.LoadMove (endpos, InWaterMoveType.Line);
		}

		protected override void Start()
		{
			base.Start ();
			// Set after base.Start so this width replaces whatever the base assigned.
			m_Width = 0.6f;
			m_Move.EnableAutoRotate (false);
		}

		protected override void OnKnifeHit ()
		{
			isUnderWater = false;
			TMonoSingleton<EffectControl>.S.PlayWaterEffect (m_Model.TrsModel.position, 0.5f);
			TMonoSingleton<FishMgr> .S.RemoveEntity<Box> (this);
			Debug.LogError ("Get Box");
			EventSystem.S.Send (EventID.OnBoxAdd, BoxTypeEnum.Coin);
		}
	}
}
