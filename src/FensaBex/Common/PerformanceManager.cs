/*
 * Counts frames from the first Update until sampleTime seconds of real time have passed. It then
 * raises ValveChanged once with that frame count and stops counting.
 */
using System;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// 性能测试：统计开始后若干秒内跑过的帧数作为分数，通过 ValveChanged 通知一次
    /// </summary>
    public class PerformanceManager : MonoBehaviour
    {
        public enum performance
        {
            Low,
            Medium,
            High
        }

        public event Action<float> ValveChanged;

        /// <summary>
        /// 统计时长（秒）
        /// </summary>
        public float sampleTime = 5f;

        private float startTime = -1;
        private int frames;
        private bool reported;

        void Update()
        {
            if (reported)
            {
                return;
            }
            // Timing starts on the first Update, not at creation, and uses realtimeSinceStartup,
            // so Time.timeScale has no effect on it.
            if (startTime < 0)
            {
                startTime = Time.realtimeSinceStartup;
            }
            frames++;
            if (Time.realtimeSinceStartup - startTime >= sampleTime)
            {
                reported = true;
                // The value is a total frame count, not a rate: about 300 for a 5-second sample at
                // 60 frames per second. Listeners that subscribe after this point never receive
                // it.
                ValveChanged?.Invoke(frames);
            }
        }
    }
}
