/*
 * EventTrigger subclass that tells a short tap from a long hold on its GameObject. A hold longer
 * than two seconds of Time.time fires OnPressCallback from Update, and a release within 600 ms of
 * wall-clock time after the press fires OnPointPressCallback. Get attaches the listener on demand,
 * so callers can subscribe without adding the component by hand.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace FensaBex.Common
{
    public class PressEventTriggerListener : EventTrigger
    {
        public System.Action<GameObject> OnPressCallback;
        public System.Action<GameObject> OnPointPressCallback;
        /// <summary>
        /// Returns the listener already on the object or adds one, so repeated calls share one
        /// instance and its callbacks.
        /// </summary>
        static public PressEventTriggerListener Get(Transform transform)
        {
            PressEventTriggerListener listener = transform.GetComponent<PressEventTriggerListener>();
            if (listener == null)
            {
                listener = transform.gameObject.AddComponent<PressEventTriggerListener>();
            }
            return listener;
        }
        static public PressEventTriggerListener Get(GameObject go)
        {
            return Get(go.transform);
        }
        
        void Awake()
        {
            
        }
        
        //点击
        public override void OnPointerClick(PointerEventData eventData)
        {
            base.OnPointerClick(eventData);
        }
        public void Update()
        {
            if (isPress)
            {
                // Checked every frame while held. Clearing isPress makes the long press fire once,
                // and the release that follows a hold of over two seconds fails the 600 ms test in
                // OnPointerUp.
                if(Time.time - lastTime>2)
                {
                    OnPressCallback?.Invoke(this.gameObject);
                    isPress = false;
                }
                
            }
        }
        //鼠标按下
        System.DateTime m_firstTime;
        System.DateTime m_secondTime;
        float lastTime;
        bool isPress;
        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);

            lastTime = Time.time;
            isPress = true;
            // A default DateTime means no press is recorded; resetTime runs at every release.
            if (m_firstTime.Equals(default(System.DateTime)))
            {
                m_firstTime = System.DateTime.Now;
            }
        }

        // 鼠标抬起
        public override void OnPointerUp(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
            // Releasing ends the hold, so a long press fires only while held.
            isPress = false;
            if (!m_firstTime.Equals(default(System.DateTime)))
            {
                m_secondTime = System.DateTime.Now;
            }
            if (!m_firstTime.Equals(default(System.DateTime)))
            {
                if (!m_secondTime.Equals(default(System.DateTime)))
                {
                    var Span = m_secondTime - m_firstTime;
                    // Builds elapsed milliseconds from the span's seconds and milliseconds parts.
                    // For example, a 450 ms tap gives 0*1000+450 = 450, which passes the check.
                    var MillSecond = Span.Seconds * 1000 + Span.Milliseconds;
                   
                    // A release within 600 ms of the recorded press fires OnPointPressCallback.
                    // Every release clears the timing, so the next press is measured afresh.
                    if (MillSecond <= 600)
                    {
                        OnPointPressCallback?.Invoke(this.gameObject);
                    }
                    resetTime();
                    
                }

            }
        }
        //鼠标离开
        public override void OnPointerExit(PointerEventData eventData)
        {
            base.OnPointerExit(eventData);
            
            // Leaving the element discards the recorded press, so a later release does not count
            // as a tap.
            resetTime();
            isPress = false;
            lastTime = Time.time;
        }
        void resetTime()
        {
            m_firstTime = default(System.DateTime);
            m_secondTime = default(System.DateTime);
        }
    }
}
