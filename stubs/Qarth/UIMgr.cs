// Replacement for the Qarth framework (UI manager and panels): views named after the panel id, opened under UIRoot.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qarth
{
	public enum EngineUI
	{
		MaskPanel = 1,
	}

	public enum BackKeyCodeResult
	{
		NOT_PROCESS,
		PROCESS_AND_BLOCK,
	}

	public class UIMgr : TMonoSingleton<UIMgr>
	{
		GameObject m_Root;
		Dictionary<string, AbstractPanel> m_Panels = new Dictionary<string, AbstractPanel>();

		Transform root
		{
			get
			{
				if (m_Root == null)
				{
					m_Root = new GameObject("UIRoot");
					m_Root.AddComponent<Canvas>();
				}
				return m_Root.transform;
			}
		}

		public AbstractPanel OpenPanel<T>(T uiID, params object[] args)
		{
			return Open(uiID.ToString(), null, args);
		}

		public AbstractPanel OpenTopPanel<T>(T uiID, Action<AbstractPanel> listener, params object[] args)
		{
			return Open(uiID.ToString(), listener, args);
		}

		public void ClosePanelAsUIID<T>(T uiID)
		{
			AbstractPanel panel = FindPanel(uiID);
			if (panel != null)
			{
				panel.CloseSelfPanel();
			}
		}

		public AbstractPanel FindPanel<T>(T uiID)
		{
			AbstractPanel panel;
			if (m_Panels.TryGetValue(uiID.ToString(), out panel) && panel != null)
			{
				return panel;
			}
			return null;
		}

		AbstractPanel Open(string name, Action<AbstractPanel> listener, object[] args)
		{
			AbstractPanel panel;
			if (!m_Panels.TryGetValue(name, out panel) || panel == null)
			{
				GameObject prefab = Resources.Load(name) as GameObject;
				if (prefab == null)
				{
					Log.e("UIMgr: no view named " + name);
					return null;
				}
				GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab, root);
				go.name = name;
				panel = go.GetComponent<AbstractPanel>();
				if (panel == null)
				{
					Log.e("UIMgr: view " + name + " has no panel");
					UnityEngine.Object.Destroy(go);
					return null;
				}
				panel.panelName = name;
				m_Panels[name] = panel;
			}
			panel.transform.SetAsLastSibling();
			panel.DoOpen(args ?? new object[0]);
			if (listener != null)
			{
				listener(panel);
			}
			return panel;
		}

		internal void OnPanelClosed(AbstractPanel panel)
		{
			AbstractPanel known;
			if (m_Panels.TryGetValue(panel.panelName, out known) && known == panel)
			{
				m_Panels.Remove(panel.panelName);
			}
		}
	}

	public class AbstractPanel : MonoBehaviour
	{
		static Dictionary<string, Sprite> s_Sprites = new Dictionary<string, Sprite>();

		internal string panelName;
		bool m_Inited;
		bool m_Closed;
		List<string> m_DependPanels = new List<string>();

		internal void DoOpen(object[] args)
		{
			if (!m_Inited)
			{
				m_Inited = true;
				OnUIInit();
			}
			OnPanelOpen(args);
			OnOpen();
			OnOpenStarted();
		}

		internal virtual void OnOpenStarted()
		{
		}

		protected virtual void OnUIInit()
		{
		}

		protected virtual void OnPanelOpen(params object[] args)
		{
		}

		protected virtual void OnOpen()
		{
		}

		protected virtual void OnClose()
		{
		}

		protected virtual void BeforDestroy()
		{
		}

		public virtual BackKeyCodeResult OnBackKeyDown()
		{
			return BackKeyCodeResult.NOT_PROCESS;
		}

		// OnClose, BeforDestroy, then the panel (and the panels it opened as dependents) goes.
		public void CloseSelfPanel()
		{
			if (m_Closed)
			{
				return;
			}
			m_Closed = true;
			OnCloseStarted();
			TMonoSingleton<UIMgr>.S.OnPanelClosed(this);
			OnClose();
			BeforDestroy();
			foreach (string depend in m_DependPanels)
			{
				TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(depend);
			}
			Destroy(gameObject);
		}

		internal virtual void OnCloseStarted()
		{
		}

		public void OpenDependPanel<T>(T uiID)
		{
			if (TMonoSingleton<UIMgr>.S.OpenPanel(uiID) != null && !m_DependPanels.Contains(uiID.ToString()))
			{
				m_DependPanels.Add(uiID.ToString());
			}
		}

		// A blank sprite with that name (nothing is drawn here).
		public Sprite FindSprite(string spriteName, bool global = false)
		{
			Sprite sprite;
			if (!s_Sprites.TryGetValue(spriteName ?? string.Empty, out sprite) || sprite == null)
			{
				sprite = new Sprite();
				sprite.name = spriteName;
				s_Sprites[spriteName ?? string.Empty] = sprite;
			}
			return sprite;
		}
	}

	// Plays a short scale tween on show and on hide, driven by engine frames.
	public class AbstractAnimPanel : AbstractPanel
	{
		const float c_AnimTime = 0.2f;
		const float c_SmallScale = 0.8f;

		float m_AnimTime;
		bool m_Hiding;
		bool m_Playing;

		internal override void OnOpenStarted()
		{
			StartAnim(false);
		}

		internal override void OnCloseStarted()
		{
			StopAnim();
		}

		public void HideSelfWithAnim()
		{
			if (m_Playing && m_Hiding)
			{
				return;
			}
			StartAnim(true);
		}

		protected virtual void OnPanelShowComplete()
		{
		}

		protected virtual void OnPanelHideComplete()
		{
		}

		void StartAnim(bool hide)
		{
			m_Hiding = hide;
			m_AnimTime = 0;
			if (!m_Playing)
			{
				m_Playing = true;
				EngineLoop.postUpdate += OnFrame;
			}
			SetScale(hide ? 1f : c_SmallScale);
		}

		void StopAnim()
		{
			if (m_Playing)
			{
				m_Playing = false;
				EngineLoop.postUpdate -= OnFrame;
			}
		}

		void SetScale(float s)
		{
			transform.localScale = new Vector3(s, s, 1f);
		}

		void OnFrame()
		{
			if (this == null)
			{
				StopAnim();
				return;
			}
			m_AnimTime += Time.unscaledDeltaTime;
			float t = Mathf.Clamp01(m_AnimTime / c_AnimTime);
			SetScale(m_Hiding ? Mathf.Lerp(1f, c_SmallScale, t) : Mathf.Lerp(c_SmallScale, 1f, t));
			if (t < 1f)
			{
				return;
			}
			StopAnim();
			if (m_Hiding)
			{
				OnPanelHideComplete();
			}
			else
			{
				OnPanelShowComplete();
			}
		}
	}
}
