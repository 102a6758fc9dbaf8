/*
 * Model for the boat: LoadModelObject instantiates the boat prefab under the "BoatRoot" child of
 * the gameplay entity root, names it "Boat", sets local z 10 with no rotation, then has BoatAnim
 * load the skeleton for the level.
 */
using UnityEngine;
using Qarth;
using DG.Tweening;

namespace SydaTia.Game
{
	public class BoatModel : EntityModel
	{
		private BoatAnim m_Anim;

		public BoatModel(ResLoader loader) : base(loader) {
			m_Anim = new BoatAnim (this, loader);
		}

		public BoatAnim modelAnim
		{
			get { return m_Anim; }
		}

		public void LoadModelObject(int boatLevel)
		{
			// Without a loader it logs and returns, leaving no model object and no animation, and
			// GetTrans has nothing to use.
			if (m_Loader == null)
			{
				Log.e("Loader should not be null, check init logic.");
				return;
			}
			var prefab = m_Loader.LoadSync("BoatPrefeb");
			m_ObjModel = GameObject.Instantiate(prefab, TMonoSingleton<GameplayMgr>.S.trsRootEntity.Find("BoatRoot")) as GameObject;
			m_ObjModel.name = "Boat";
			m_ObjModel.transform.localRotation = Quaternion.identity;
			m_ObjModel.transform.localPosition = new Vector3 (0, 0, 10);
			// skeleton ani			
			m_Anim.LoadAnim(m_ObjModel, boatLevel);
		}

		public Transform GetTrans()
		{
			return m_ObjModel.transform;
		}
	}
}
