/*
 * Model for boxes: LoadModelObject loads the named prefab synchronously and instantiates it under
 * FishMgr's fish root at startPos with no local rotation. The instance is named after the prefab
 * path. Without a loader it logs an error and leaves no model.
 */
using Qarth;
using UnityEngine;
using Spine;
using Spine.Unity;

namespace SydaTia.Game
{
	public class BoxModel : EntityModel
    {
        public BoxModel(ResLoader loader) : base(loader)
        {
        }

        public void LoadModelObject(string prefeb, Vector3 startPos)
        {
            if (m_Loader == null)
            {
                Log.e("Loader should not be null, check init logic.");
                return;
            }
            var prefab = m_Loader.LoadSync(prefeb);
			m_ObjModel = GameObject.Instantiate(prefab, TMonoSingleton<FishMgr>.S.trsFishRoot) as GameObject;
			m_ObjModel.name = prefeb;
			m_ObjModel.transform.localRotation = Quaternion.identity;
			m_ObjModel.transform.localPosition = startPos;
        }
    }

}
