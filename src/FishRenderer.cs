/*
 * Drives a fish's two sprite children, "renderer" and "uprenderer", which both show the table's
 * shadow sprite. The lower one is shown while the fish swims, and the upper one after it is
 * caught.
 */
using UnityEngine;

namespace SydaTia.Game
{
	/// <summary>
	/// 鱼类渲染类
	/// </summary>
	public class FishRenderer
	{
		private SpriteRenderer m_Renderer;
		private SpriteRenderer m_UpRenderer;
		private FishModel m_Model;

		public FishRenderer(FishModel model)
		{
			m_Model = model;
		}

		public void LoadRenderer(GameObject modelObj,TDFish data)
		{
			m_Renderer = modelObj.transform.Find("renderer").GetComponent<SpriteRenderer>();
			m_UpRenderer = modelObj.transform.Find("uprenderer").GetComponent<SpriteRenderer>();
			// Sorting order -10 keeps the swimming sprite behind other sprites. The caught sprite
			// is later raised to 30.
			m_Renderer.sortingOrder = -10;
			m_Renderer.sprite = WorldUIPanel.S.FindSprite(data.fishShadow, false);
			m_UpRenderer.sprite = WorldUIPanel.S.FindSprite(data.fishShadow, false);

			// Both sprites start rotated -90° on z.
			m_Renderer.transform.rotation = Quaternion.Euler(0, 0, -90);
			m_UpRenderer.transform.rotation = Quaternion.Euler(0, 0, -90);

			m_Renderer.gameObject.SetActive(true);
			m_UpRenderer.gameObject.SetActive(false);
		}

		public void FaceToDir(Vector3 dir)
		{
			// LookRotation keeps the model's forward axis and turns up toward dir. The lower
			// sprite copies the result so both stay aligned.
			m_UpRenderer.transform.rotation = Quaternion.LookRotation(m_Model.TrsModel.forward, dir);
			m_Renderer.transform.rotation = m_UpRenderer.transform.rotation;
		}

		public void OnGetFish()
		{
			m_Renderer.gameObject.SetActive(false);
			m_UpRenderer.gameObject.SetActive(true);
			m_UpRenderer.sortingOrder = 30;
		}

		public void SetHide(bool isHide)
		{
			// The parameter is the active state: false hides both sprites and true shows both.
			m_Renderer.gameObject.SetActive(isHide);
			m_UpRenderer.gameObject.SetActive(isHide);
		}
	}
}
