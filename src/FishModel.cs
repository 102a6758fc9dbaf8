/*
 * Creates a fish's scene object under FishMgr's root from a prefab key. It places and scales the
 * object for the current level and then sets up its sprites.
 */
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
	public class FishModel : EntityModel
	{
		private FishRenderer m_Renderer;

		public FishModel(ResLoader loader) : base(loader)
		{
			m_Renderer = new FishRenderer(this);
		}

		public FishRenderer modelRenderer
		{
			get
			{
				return m_Renderer;
			}
		}

		public void LoadModelObject(string prefeb, TDFish data, Vector3 startPos)
		{
			if(m_Loader == null)
			{
				// Without a loader no object is created, and m_ObjModel stays unset.
				Log.e("Loader should not be null, check init logic.");
				return;
			}
			// Scale is 0.5 unless the current level's map row supplies fishSizeRate. z stays at 1.
			var scale = 0.5f;
			var mapData = TDMapTable.GetData(DataClassHandler<GameData>.data.nowLevel);
			if(mapData != null)
			{
				scale = mapData.fishSizeRate;
			}
			var fishPrefab = m_Loader.LoadSync(prefeb);
			m_ObjModel = Object.Instantiate(fishPrefab, TMonoSingleton<FishMgr>.S.trsFishRoot) as GameObject;
			m_ObjModel.name = prefeb;
			m_ObjModel.transform.localRotation = Quaternion.identity;
			m_ObjModel.transform.localPosition = startPos;
			m_ObjModel.transform.localScale = new Vector3(scale, scale, 1);
			m_Renderer.LoadRenderer(m_ObjModel,data);
		}
	}
}
