/*
 * Saved task list plus a game progress counter. GetCurrentTaskList creates the list if needed, and
 * on its first call only it attaches each loaded TaskRecorder to the dirty recorder and rebinds
 * its quest config and handler. AddTask and RemoveTask both go through it.
 */
using System.Collections.Generic;
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
	public class TaskData : DataDirtyHandler
	{
		public List<TaskRecorder> lstTasks;

		public int taskProcess;

		bool m_Init;

		public TaskData()
		{
		}

		public void AddGameProcess()
		{
			taskProcess++;
			SetDataDirty ();
		}

		public List<TaskRecorder> GetCurrentTaskList()
		{
			if (lstTasks == null) {
				lstTasks = new List<TaskRecorder> ();
			}
			if (!m_Init) {
				lstTasks.ForEach (p => {
					p.SetDirtyRecorder(m_Recorder);
					p.BindQuestConf ();
				});
				m_Init = true;
			}
			return lstTasks;
		}

		public void AddTask(TDQuest conf)
		{
			var record = new TaskRecorder ();
			record.SetDirtyRecorder (m_Recorder);
			record.state = TaskStateEnum.UnComplete;
			record.BindQuestConf (conf);
			GetCurrentTaskList ().Add (record);

			SetDataDirty ();
		}

		public void RemoveTask(TaskRecorder data)
		{
            // The handler is unregistered before the membership check, so even a task that is not
            // in the list loses its handler.
            data.GetHandler().UnRegisterHandler ();
            if (GetCurrentTaskList ().Contains (data)) {
				GetCurrentTaskList ().Remove (data);
                SetDataDirty ();
			}
		}
	}
}
