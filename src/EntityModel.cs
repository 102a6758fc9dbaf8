using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
	public class EntityModel : BaseComponent
	{
		protected GameObject m_ObjModel;
		protected ResLoader m_Loader;

		public EntityModel(ResLoader loader)
		{
			this.m_Loader = loader;
		}

		public Transform TrsModel
		{
			get
			{
				return m_ObjModel.transform;
			}
		}
		public GameObject ObjModel
		{
			get
			{
				return m_ObjModel;
			}
		}

		public override void OnDestroy()
		{
			// Nulls the reference after Destroy, so a second OnDestroy call does nothing.
			if (m_ObjModel != null)
			{
				Object.Destroy(m_ObjModel);
				m_ObjModel = null;
			}
		}
	}
}
