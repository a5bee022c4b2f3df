/*
 * Shows a busy overlay after a delay and hides it after a delay, optionally with a booking hint.
 * While the overlay is shown after a delay, a timer borrowed from TimerManager can raise
 * OverTimeAction. AppearStart and AppearEnd take an optional delay and an optional bool, and each
 * cancels the other's pending coroutine. A delayed show borrows the timer, and any close path
 * returns it.
 */
using System.Collections;
using UnityEngine;
using FensaBex.Common;
using System;
using uFrame.Kernel;

namespace FensaBex.UFrameComponent
{
    public class Busyness : uFrameComponent
    {
        private GameObject busyBg;
        private GameObject busyIcon;
        private float buzyCloseTime;
        private GameObject appointmentHint;
        private bool isBook = false;
        private float buzyAppearTime = 1.0f;
        private Timer timer = null;

        public Action OverTimeAction;

        public void Awake()
        {
            GameObjectRef gameObjRef = GetComponent<GameObjectRef>();
            busyBg = gameObjRef["BG"];
            busyIcon = gameObjRef["IconBG"];
            appointmentHint = gameObjRef["AppointmentHint"];
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
        }
        public void AppearStart(params object[] panelArgs)
        {
            // An omitted delay keeps the previous value (1 second initially), and an omitted
            // second argument turns the hint off. AppearStart(0.5f, true) waits half a second,
            // then shows the overlay with the hint.
            if(panelArgs.Length != 0)
            {
                buzyAppearTime = float.Parse(panelArgs[0].ToString());
            }
            isBook = panelArgs.Length > 1 ? (bool)panelArgs[1] : false;

            // Cancels any pending delayed show or close, so the latest call decides the overlay's
            // state.
            StopAllCoroutines();

            // A zero or negative delay shows the overlay at once and starts no timer.
            if (buzyAppearTime <= 0)
            {
                busyBg.SetActive(true);
                busyIcon.SetActive(true);
                appointmentHint.SetActive(isBook);         
                return;
            }

            busyBg.SetActive(false);
            busyIcon.SetActive(false);
            StartCoroutine(DelayShowBusy());
        }

        public void AppearEnd(params object[] panelArgs)
        {
            if (panelArgs.Length != 0)
            {
                buzyCloseTime = float.Parse(panelArgs[0].ToString());
            }
            isBook = panelArgs.Length > 1 ? (bool)panelArgs[1] : false;


            StopAllCoroutines();

            // An omitted close delay keeps the previous value, which starts at 0, so a bare
            // AppearEnd() hides everything at once and returns the timer.
            if (buzyCloseTime <= 0)
            {
                busyBg.SetActive(false);
                busyIcon.SetActive(false);
                appointmentHint.SetActive(false);
                RemoveTimer();
                return;
            }
            StartCoroutine(DelayCloseBusy());
        }

        IEnumerator DelayShowBusy()
        {
            yield return new WaitForSeconds(buzyAppearTime);
            busyBg.SetActive(true);
            busyIcon.SetActive(true);
            appointmentHint.SetActive(isBook);
            AddTimer();
        }

        IEnumerator DelayCloseBusy()
        {
            yield return new WaitForSeconds(buzyCloseTime);
            busyBg.SetActive(false);
            busyIcon.SetActive(false);
			RemoveTimer();
        }

        public void AddTimer()
        {
            // Returning any existing timer first leaves timer null, so the check below always
            // borrows a fresh one and at most one is held.
            RemoveTimer();
            if (timer == null)
            {
                timer = TimerManager.Instance.BorrowTimer(15, 1);
                timer.onTimer += OnOverTimeAction;
                timer.Play();
            }
        }

        private void OnOverTimeAction()
        {
            OverTimeAction?.Invoke();            
        }

        private void RemoveTimer()
        {
            if (timer != null)
            {
                TimerManager.Instance.ReturnTimer(timer);
                timer = null;
            }
        }
        
    }
}
