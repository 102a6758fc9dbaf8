/*
 * Keeps the player's current task supplied and pays out finished tasks. Whenever the current list
 * is empty, the next main quest for the saved task progress is added, or a random repeat quest
 * when no main quest is found. CheckTaskReward grants the quest reward, marks the record Rewarded
 * and removes it, advances the progress for quests with a tag of 0 or more, refills the list and
 * sends OnTaskAdd.
 */
using Qarth;
using System;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public class TaskMgr : TSingleton<TaskMgr>
    {
        TaskData m_Data;

        public void Init()
        {
            m_Data = DataClassHandler<GameData>.data.taskData;
            CheckAddTask();
            LoadTask();
        }

        void CheckAddTask()
        {
            // A non-empty list means a task is still running, so nothing is added.
            if (DataClassHandler<GameData>.data.taskData.GetCurrentTaskList().Count > 0) return;
            

            var quest = TDQuestTable.GetMainQuest(DataClassHandler<GameData>.data.taskData.taskProcess);
            if (quest != null)
            {
                m_Data.AddTask(quest);
                
            }else
            {
                AddRandomRepeatTask();
            }
        }

        void LoadTask()
        {
            TSingleton<EventSystem>.S.Send(EventID.OnTaskAdd);
        }


        public void CheckTaskReward(TaskRecorder data)
        {
            var quest = TDQuestTable.GetData(data.id);
            if(quest != null)
            {
                GetReward(quest);
                data.state = TaskStateEnum.Rewarded;
                m_Data.RemoveTask(data);
                if (quest.tag >= 0)
                {
                    DataClassHandler<GameData>.data.taskData.AddGameProcess();
                }
                CheckAddTask();
                LoadTask();
            }else
            {
                return;
            }
        }
    
        void GetReward(TDQuest quest)
        {
            // Reward types and values are '|'-separated lists paired by index; only type 1 is
            // handled and adds gems, so types "1" with values "50" give 50 gems, and other types
            // give nothing.
            var rewardType = Helper.String2ListInt(quest.rewardType, "|");
            var rewardParam = Helper.String2ListString(quest.rewardValue, "|");
            for(var i = 0; i < rewardType.Count; i++)
            {
                switch(rewardType[i])
                {
                    case 1:
                        PlayerInfoMgr.AddGems(int.Parse(rewardParam[i]));
                        break;
                }
            }
        }

        void AddRandomRepeatTask()
        {
            var count = TDQuestTable.RepeatQuestDict.Count;
            var index = RandomHelper.Range(0, count);
            // The repeat quests are copied into a list so one can be picked by index.
            var quest = new List<TDQuest>(TDQuestTable.RepeatQuestDict.Values)[index];
            m_Data.AddTask(quest);
        }
    }
}
