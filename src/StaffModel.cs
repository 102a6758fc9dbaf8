/*
 * Model for the staff: LoadModelObject instantiates the cat prefab under the same "BoatRoot" as
 * the boat, names it "Cat", places it at local (0, 0.4, 10) with no rotation, then hands it to
 * StaffAnim. Without a loader it logs and returns with no model, so GetTrans needs a successful
 * load first.
 */
using UnityEngine;
using Qarth;
using Spine;

namespace SydaTia.Game
{
	public class StaffModel : EntityModel
	{
		private StaffAnim m_Anim;
		public StaffModel(ResLoader loader, int type) : base(loader) {
			m_Anim = new StaffAnim (this, type);
		}

		public StaffAnim modelAnim
		{
			get { return m_Anim; }
		}

		public void LoadModelObject()
		{
			if (m_Loader == null)
			{
				Log.e("Loader should not be null, check init logic.");
				return;
			}
			var prefab = m_Loader.LoadSync("CatPrefeb");
			m_ObjModel = GameObject.Instantiate(prefab, TMonoSingleton<GameplayMgr>.S.trsRootEntity.Find("BoatRoot")) as GameObject;
			m_ObjModel.name = "Cat";
			m_ObjModel.transform.localRotation = Quaternion.identity;
			m_ObjModel.transform.localPosition = new Vector3 (0, 0.4f, 10);
			// skeleton ani			
			m_Anim.LoadAnim(m_ObjModel);
		}

		public Transform GetTrans()
		{
			return m_ObjModel.transform;
		}
	}
}
