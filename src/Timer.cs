/*
 * Repeating timer driven by a coroutine. Play starts or resumes counting from an offset, and Run
 * waits interval by interval and calls OnTimer, which raises onTimer and, on the last tick,
 * onTimerComplete. Progress is held as a count of completed ticks plus time into the current
 * interval, which lets Stop and Play pause and resume. A repeatCount of 0 means it never
 * completes.
 */
using static FensaBex.Common.Delegates;
using System.Collections;
using UnityEngine;

public class Timer : MonoBehaviour {

    public Notifier onTimer;
    public Notifier onTimerReset;
    public Notifier onTimerComplete;
    public float interval;
    public int repeatCount;
    protected float startTime;
    protected int crtCount;
    protected float crtTime;
    public bool running;

    // 是否为无限计时器
    public bool forever {
        get { return repeatCount == 0; }
    }

    // 当前时间，秒数
    public float time {
        get {
            if (running) {
                // Example: with interval 2, three ticks done and 0.5 s since the last tick, time
                // is 6.5 s.
                return crtCount * interval + Time.time - startTime;
            } else {
                return crtCount * interval + crtTime;
            }
        }
    }

    // 当前已经执行的次数
    public int count {
        get { return crtCount; }
    }

    public bool complete {
        get {
            if (forever)
                return false;
            return crtCount == repeatCount;
        }
    }

    /// <summary>
    /// 清理自己
    /// </summary>
    public void Dispose() {
        StopAllCoroutines();
        ClearNotifiers();
    }

    protected void OnDestroy() {
        ClearNotifiers();
    }

    /// <summary>
    /// 停止并重置
    /// </summary>
    public void Reset() {
        // 先停止
        if (running) {
            ClearCoroutine();
        }
        // 再重置
        crtCount = 0;
        crtTime = 0;
        startTime = 0;

        OnTimerReset();
    }

    /// <summary>
    /// 先重置，再开始
    /// </summary>
    public void ResetPlay() {
        Play(0);

        OnTimerReset();
    }

    /// <summary>
    /// 停止
    /// </summary>
    public void Stop() {
        if (running) {
            ClearCoroutine();
            // Saves how far into the current interval the timer got. The value is kept just under
            // interval, so resuming through Play(time) stays inside the current tick instead of
            // passing a tick that never fired.
            crtTime = (Time.time - startTime);
            if (crtTime >= interval) {
                crtTime = interval - 0.00001f;
            }
        }
    }

    /// <summary>
    /// 开始播放
    /// </summary>
    public void Play() {
        if (!running)
            Play(time);
    }

    /// <summary>
    /// 从offset的位置开始计时
    /// </summary>
    /// <param name="offset">Offset.</param>
    public void Play(float offset) {
        if (running) {
            ClearCoroutine();
        }

        if (offset < 0) {
            offset = 0;
        } else if (offset > 0 && !forever) {
            // Example: interval 2 and repeatCount 3 cap the offset at 6. An offset of 5 gives two
            // ticks done and 1 s into the third. An offset of 6 gives three ticks done, so no
            // coroutine starts and running stays false.
            float maxOffset = interval * repeatCount;
            if (offset > maxOffset) {
                offset = maxOffset;
            }
        }

        crtCount = Mathf.FloorToInt(offset / interval);
        crtTime = offset % interval;
        startTime = Time.time - crtTime;

        if (crtCount < repeatCount || forever) {
            StartCoroutine(Run());
            running = true;
        }
    }

    protected IEnumerator Run() {
        while (true) {
            if (crtTime > 0) {
                // The first wait covers only what is left of a partly elapsed interval; every
                // later wait is a full interval.
                yield return new WaitForSeconds(interval - crtTime);
                OnTimer();
                crtTime = 0;
            }
            yield return new WaitForSeconds(interval);
            OnTimer();
        }
    }

    protected void OnTimer() {
        crtCount++;
        if (!forever && crtCount >= repeatCount) {
            // On the last tick the coroutine is stopped. Otherwise startTime marks this tick, so
            // time keeps counting from here.
            ClearCoroutine();
        } else {
            startTime = Time.time;
        }

        if (onTimer != null) {
            onTimer();
        }

        if (onTimerComplete != null && !forever && crtCount >= repeatCount) {
            onTimerComplete();
        }
    }

    protected void OnTimerReset() {
        if (onTimerReset != null) {
            onTimerReset();
        }
    }

    public void ClearNotifiers() {
        onTimer = null;
        onTimerComplete = null;
        onTimerReset = null;
    }

    private void ClearCoroutine() {
        StopAllCoroutines();
        running = false;
    }

}
