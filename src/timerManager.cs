using UnityEngine;
using System.Collections.Generic;

namespace IxlaVan
{
    /// <summary>
    /// Timers advanced each frame; ids start at 1, so 0 can stand for "no timer".
    /// </summary>
    public class timerManager : MonoBehaviour
    {
        private static timerManager instance;
        private List<Timer> timers = new List<Timer>();
        private int lastID;

        public static timerManager GetInstance()
        {
            if (instance == null)
            {
                GameObject singleton = new GameObject();
                singleton.name = "timerManager";
                instance = singleton.AddComponent(typeof(timerManager)) as timerManager;
            }
            return instance;
        }

        /// <summary> Calls cb once, seconds from now. </summary>
        public int addTimer(float seconds, Timer.TimerCallback cb)
        {
            return addTimer(seconds, 1, cb);
        }

        /// <summary> Calls cb every seconds, count times. </summary>
        public int addTimer(float seconds, int count, Timer.TimerCallback cb)
        {
            lastID++;
            timers.Add(new Timer(lastID, seconds, count, cb));
            return lastID;
        }

        public void cancelTimer(int id)
        {
            timers.RemoveAll(t => t.id == id);
        }

        void Update()
        {
            foreach (Timer timer in timers.ToArray())
            {
                if (timer.tick(Time.deltaTime))
                {
                    timers.Remove(timer);
                }
            }
        }
    }

    public class Timer
    {
        public delegate void TimerCallback(int id, object obj);

        public int id;
        private float seconds;
        private float left;
        private int count;
        private TimerCallback cb;

        public Timer(int id, float seconds, int count, TimerCallback cb)
        {
            this.id = id;
            this.seconds = seconds;
            left = seconds;
            this.count = count;
            this.cb = cb;
        }

        /// <summary> Advances the timer; true once it has fired its last time. </summary>
        public bool tick(float deltaTime)
        {
            left -= deltaTime;
            if (left > 0.0001f)
                return false;
            left += seconds;
            count--;
            cb(id, null);
            return count <= 0;
        }
    }
}
