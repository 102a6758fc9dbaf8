/*
 * Base timer that calls Create each time the accumulated time exceeds the period.
 */
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
    public class TimeCreater
    {
        public float m_createrTimer;
        public float m_createTime;
        private bool isInit;
        public TimeCreater(float time)
        {
            Init(time);
        }

        public void Init(float time)
        {
            m_createTime = time;
            isInit = true;
        }

        public void Tick(float dt)
        {
            if(!isInit) return;
            m_createrTimer += dt;
            // The test is strictly greater, and leftover time is dropped on reset. With period 2
            // and dt 0.5, Create fires on the fifth tick, at 2.5.
            if (m_createrTimer > m_createTime)
            {
                m_createrTimer = 0;
                Create();
            }
        }

        public void Reset()
        {
            // Only clears elapsed time; the period stays the same.
            m_createrTimer = 0f;
        }

        public virtual void Create()
        {

        }

    }
}
