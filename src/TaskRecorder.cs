/*
 * One task's saved progress: id, state, current and goal counts, and a main-quest flag.
 * BindQuestConf(TDQuest) sets up a new task from its config, and the parameterless overload looks
 * the config up again by id after loading. Both create the TaskHandler named
 * "SydaTia.Game.TaskHandler_" plus the config's handler and register this record with it.
 */
using System;
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
	public class TaskRecorder : DataDirtyHandler
	{
		public int id; // 任务ID
		public TaskStateEnum state;

		public int current; // 当前进度
		public int goal; // 目标进度

		public bool isMain;

		TaskHandler m_Handler;
		public TaskRecorder ()
		{
		}

		public TaskHandler GetHandler()
		{
			return m_Handler;
		}

		public float CheckComplete()
		{
			if (current >= goal) {
				state = TaskStateEnum.Completed;
                SetDataDirty();
                return 1f;
			}
			// Returns progress as a fraction; for example 3 of 10 gives 0.3. Reaching the goal
			// marks the task completed and returns 1.
			return current * 1f / goal;
		}

		public void AddCurrent(int val)
		{
            if (val == 0) {
				return;
			}
			current += val;
            SetDataDirty();
        }

		public void BindQuestConf()
		{
			TDQuest quest = isMain ? TDQuestTable.GetMainQuest (id): TDQuestTable.GetRepeatQuest(id);
			m_Handler = GameExtensions.CreateHandler<TaskHandler> ("SydaTia.Game.TaskHandler_" + quest.handler);
			if (m_Handler != null)
			{
				m_Handler.RegisterHandler (this);
			}
		}

		public void BindQuestConf(TDQuest quest)
		{
			id = quest.id;
			// A tag of 0 or more marks a main quest; this flag decides which table the
			// parameterless overload searches.
			isMain = quest.tag >= 0;
			// 解析Goal
			// [minValue]-[max Value]
			string[] ss = quest.questGoal.Split ('-');
			// The goal is either one number or a "min-max" range; for example "5-10" has
			// RandomHelper.Range pick a value from 5 to 10.
			if (ss.Length == 2) {
				goal = RandomHelper.Range (int.Parse(ss[0]), int.Parse(ss[1]));
			} else {
				goal = int.Parse (ss [0]);
			}
				

			m_Handler = GameExtensions.CreateHandler<TaskHandler> ("SydaTia.Game.TaskHandler_" + quest.handler);
			if (m_Handler != null)
			{
				m_Handler.RegisterHandler (this);
			}

			SetDataDirty ();
		}
	}
}
