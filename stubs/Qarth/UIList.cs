// Replacement for the Qarth framework (list views and world-bound UI): cells from a template, UI placed over world objects.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qarth
{
	public class IUListView : MonoBehaviour
	{
		[SerializeField] GameObject m_CellTemplate;
		[SerializeField] Transform m_Content;

		Action<Transform, int> m_CellRenderer;
		List<GameObject> m_Cells = new List<GameObject>();

		public void SetCellRenderer(Action<Transform, int> renderer)
		{
			m_CellRenderer = renderer;
		}

		// Keeps exactly count active cells (Cell0, Cell1 ...) made from the template, then renders each.
		public void SetDataCount(int count)
		{
			if (m_CellTemplate == null)
			{
				Log.e("IUListView " + name + ": no cell template");
				return;
			}
			m_CellTemplate.SetActive(false);
			Transform content = m_Content != null ? m_Content : transform;
			m_Cells.RemoveAll(p => p == null);
			while (m_Cells.Count > count)
			{
				GameObject cell = m_Cells[m_Cells.Count - 1];
				m_Cells.RemoveAt(m_Cells.Count - 1);
				cell.SetActive(false);
				Destroy(cell);
			}
			while (m_Cells.Count < count)
			{
				GameObject cell = (GameObject)Instantiate(m_CellTemplate, content);
				cell.name = "Cell" + m_Cells.Count;
				cell.SetActive(true);
				m_Cells.Add(cell);
			}
			if (m_CellRenderer != null)
			{
				for (int i = 0; i < m_Cells.Count; i++)
				{
					m_CellRenderer(m_Cells[i].transform, i);
				}
			}
		}
	}

	public class IUListItemView : MonoBehaviour
	{
	}

	public class UListItemView : IUListItemView
	{
	}

	// Keeps this UI object over a world transform, every frame.
	public class WorldUIBindTransform : MonoBehaviour
	{
		public Transform followTransform;

		protected virtual void LateUpdate()
		{
			if (followTransform != null && Camera.main != null)
			{
				transform.position = Camera.main.WorldToScreenPoint(followTransform.position);
			}
		}
	}

	// Puts this UI object over a world position, once when it is set.
	public class WorldUIBindPos : MonoBehaviour
	{
		Vector3 m_FollowPosition;
		bool m_Pending;

		public Vector3 followPosition
		{
			get { return m_FollowPosition; }
			set
			{
				m_FollowPosition = value;
				m_Pending = true;
				Place();
			}
		}

		protected virtual void LateUpdate()
		{
			Place();
		}

		void Place()
		{
			if (m_Pending && Camera.main != null)
			{
				m_Pending = false;
				transform.position = Camera.main.WorldToScreenPoint(m_FollowPosition);
			}
		}
	}
}
