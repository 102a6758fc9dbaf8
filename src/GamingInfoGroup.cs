/*
 * Keeps the in-game info strip: one item per current task and one per box, each allocated from the
 * object pool and parented under the transform given to Init. OnTaskAdd rebuilds every task item,
 * and OnTaskEventTrigger rewrites their progress labels by index, so m_TaskItems must stay in the
 * same order and count as the current task list. OnBoxAdd appends a box item, and OnBoxRemove
 * destroys a box item matched by its GameObject. BeforeDestroy must unregister the same four
 * events that Init registers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Qarth;
using UnityEngine.UI;

namespace SydaTia
{
    namespace Game
    {
        public class GamingInfoGroup : MonoBehaviour
        {
            private Transform m_Parent;

            List<GamingInfoItemBase> m_TaskItems = new List<GamingInfoItemBase>();

            List<GameObject> m_BoxItems = new List<GameObject>();

            public void Init(Transform trs)
            {
                m_Parent = trs;

                TSingleton<EventSystem>.S.Register(EventID.OnTaskEventTrigger, OnTaskEventTrigger);
                TSingleton<EventSystem>.S.Register(EventID.OnTaskAdd, OnTaskAdd);

                TSingleton<EventSystem>.S.Register(EventID.OnBoxAdd, OnBoxAdd);
                TSingleton<EventSystem>.S.Register(EventID.OnBoxRemove, OnBoxRemove);

                // The initial build runs directly with key 0 so tasks that already exist show
                // without waiting for an event.
                OnTaskAdd(0);
                OnTaskEventTrigger(0);
            }

            public void BeforeDestroy()
            {
                TSingleton<EventSystem>.S.UnRegister(EventID.OnTaskEventTrigger, OnTaskEventTrigger);
                TSingleton<EventSystem>.S.UnRegister(EventID.OnTaskAdd, OnTaskAdd);

                TSingleton<EventSystem>.S.UnRegister(EventID.OnBoxAdd, OnBoxAdd);
                TSingleton<EventSystem>.S.UnRegister(EventID.OnBoxRemove, OnBoxRemove);
            }
            void OnTaskAdd(int key, params object[] param)
            {
                // The old task items are destroyed first, so repeated OnTaskAdd events never leave
                // duplicates.
                ClearTaskItems();
                for (int i = 0; i < DataClassHandler<GameData>.data.taskData.GetCurrentTaskList().Count; i++)
                {
                    var item = DataClassHandler<GameData>.data.taskData.GetCurrentTaskList()[i];
                    GameObject go = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("InfoItemBase");
                    // Pooled objects come back with stale transforms, so parent, position and
                    // scale are reset.
                    go.transform.SetParent(m_Parent);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    GamingInfoItemBase itemBase = go.AddMissingComponent<GamingInfoItemBase>();                    
                    // item is declared inside the loop, so each lambda captures its own task and a
                    // click opens the panel for that task.
                    itemBase.SetItem(string.Empty, () => TMonoSingleton<UIMgr>.S.OpenPanel(UIID.MotivationPanel, item));
                    m_TaskItems.Add(itemBase);
                }
                OnTaskEventTrigger(0);
            }

            void OnBoxAdd(int key, params object[] param)
            {
                // With no argument the box type defaults to Coin. Otherwise the first argument's
                // string form is converted to a BoxTypeEnum.
                BoxTypeEnum type = BoxTypeEnum.Coin;
                if (param != null && param.Length > 0)
                {
                    type = param[0].ToString().GetStringEnum<BoxTypeEnum>();
                }
                GameObject go = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("InfoItemBase");
                go.transform.SetParent(m_Parent);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                GamingInfoItemBase itemBase = go.AddMissingComponent<GamingInfoItemBase>();
                int index = m_BoxItems.Count;
                // The click passes the box type together with this item's own GameObject.
                // OnBoxRemove matches by that same object reference.
                itemBase.SetItem(string.Empty, () => TMonoSingleton<UIMgr>.S.OpenPanel(UIID.MotivationPanel, type, go));
                m_BoxItems.Add(go);
            }

            void OnBoxRemove(int key, params object[] param)
            {
                if (param != null && param.Length > 0)
                {
                    var go = param[0] as GameObject;
                    // A null argument, a non-GameObject argument or an object not in the list is
                    // ignored.
                    if (m_BoxItems.Contains(go))
                    {
                        m_BoxItems.Remove(go);
                        GameObject.Destroy(go);
                    }
                }
            }

            void OnTaskEventTrigger(int key, params object[] param)
            {
                // The index i is used into both the task list and m_TaskItems, which relies on the
                // last OnTaskAdd having built one item per task.
                for (int i = 0; i < DataClassHandler<GameData>.data.taskData.GetCurrentTaskList().Count; i++)
                {
                    TaskRecorder recorder = DataClassHandler<GameData>.data.taskData.GetCurrentTaskList()[i];
                    float per = recorder.CheckComplete();
                    // A progress of 0 shows the task id as "#id". A progress below 1 shows a whole
                    // percent in the current culture's format, for example 0.25 as 25%. Anything
                    // at or above 1 shows "OK".
                    if (per == 0)
                    {
                        m_TaskItems[i].txtProgress.text = string.Format("#{0}", recorder.id);
                    }
                    else
                    {
                        m_TaskItems[i].txtProgress.text = per < 1 ? string.Format("{0:P0}", per) : "OK";
                    }
                    
                }
            }

            private void ClearTaskItems()
            {
                // Destroying the item's GameObject removes the whole pooled object, not just the
                // component.
                m_TaskItems.ForEach((p) => GameObject.Destroy(p.gameObject));
                m_TaskItems.Clear();
            }
        }
    }
}
