/*
 * Counts a float down by frame time while StartCount is set, reachable through the instance
 * recorded in Awake. Once Count reaches zero or below it is clamped to 0 and counting stops, so
 * callers set Count and then StartCount to begin.
 */
using FensaBex.Common;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class LoginCodeUpdate : MonoBehaviour
    {        
        public static LoginCodeUpdate Instance { get; private set; }
        public float Count { get; set; }
        public bool StartCount { get; set; }
        
        private void Awake()
        {
            Instance = this;
        }
        
        private void Update()
        {
            if (StartCount)
            {                
                if (Count > 0)
                {
                    Count -= Time.deltaTime;
                }
                else
                {
                    Count = 0;
                    StartCount = false;                    
                }
            }            
        }
    }
}
