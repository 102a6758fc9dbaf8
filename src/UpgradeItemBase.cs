/*
 * Base view for one upgrade row. SetUpgradeHandler stores the row index and the handler, picks a
 * ButtonUpdater from the handler's config, gives the icon its own grey material and draws the row.
 * Drawing is left to that updater, which gets this view and the handler; a row without an updater
 * draws nothing. While enabled, the row redraws after its own upgrade click and whenever coins are
 * added.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	/// <summary>
	/// Upgrade item base.
	/// </summary>
	public class UpgradeItemBase : UListItemView
	{
		#region Variable Declaration
		public Button btnConfirm;

		public Text txtName;
		public Text txtBtn;
		public Text txtLvl;
		public Text txtDesc;

		public Slider levelSlider;

		public Image iconImage;
		public Image gemImage;
		public Image lockImage;

		protected UpgradeHandler m_Handler;
		protected ButtonUpdater m_Updater;
		protected int m_ItemId = -1;
		#endregion

		#region Public

		public int ItemId
		{
			get { return m_ItemId; }
		}

		public virtual void SetUpgradeHandler(AbstractPanel panel,UpgradeHandler handler, int index)
		{
			m_ItemId = index;
			m_Handler = handler;
			m_Updater = ButtonUpdater.GetUpdater(handler.itemConf.buttonUpdater);

			Material mat = new Material(ShaderFinder.FindShader("Custom/Grey"));

			iconImage.material = mat;

			UpdateUI();
		}

		#endregion

		#region Unity period

		protected virtual void OnEnable()
		{
			// The coin subscription and the click listener are both added in OnEnable and removed
			// in OnDisable, so they are live only while the row is active.
			TSingleton<EventSystem>.S.Register<EventID>(EventID.OnCoinsAdd, OnOutSideChange);
			btnConfirm.onClick.AddListener(OnClickUpgrade);
		}

		protected virtual void OnDisable()
		{
			TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnCoinsAdd, OnOutSideChange);
			btnConfirm.onClick.RemoveAllListeners();
		}
		#endregion

		#region Life time

		protected virtual void UpdateUI()
		{
			if(m_Updater == null)
			{
				return;
			}

			m_Updater.UpdateButtonUI(this, m_Handler);
		}
		#endregion

		#region UI Response

		protected virtual void OnClickUpgrade()
		{
			if(m_Handler == null)
			{
				return;
			}

			m_Handler.OnUpgradeClick(m_ItemId);

			UpdateUI();
		}

		private void OnOutSideChange(int key, params object[] param)
		{
			UpdateUI();
		}

		#endregion
	}
}
