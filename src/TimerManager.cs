/*
 * Pools Timer components so callers borrow and return them instead of adding new ones. Every
 * pooled timer is a component on one child GameObject created in Awake. BorrowTimer reuses a free
 * timer or adds a new one; ReturnTimer stops, clears, resets and disables a timer before putting
 * it back in the free list. Dispose disposes every timer on that holder, borrowed ones included.
 */
using FensaBex.Common;
using System.Collections.Generic;
using UnityEngine;

public class TimerManager : MonoBehaviour {
    const string MonoSingleName = "TimerManager";
    static GameObject monoSingle;//启动脚步单例

    static TimerManager instance = null;

    GameObject timerGO;
    List<Timer> freeTimers = null;
    
    private bool destroyed { get; set; }

    public static bool HasInstance { get { return instance != null; } }
    public static TimerManager InitInstance()
    {
        return TimerManager.Instance;
    }
    /// <summary>
    /// Finds the object by name or creates it under CoreMgr, then reuses or adds the component.
    /// AddComponent runs Awake at once, and Awake relies on monoSingle already being set here.
    /// </summary>
    public static TimerManager Instance {
        get {
            if (monoSingle == null) {
                monoSingle = GameObject.Find(MonoSingleName);
                if (monoSingle == null) {
                    monoSingle = new GameObject();
                    monoSingle.name = MonoSingleName;
                    monoSingle.transform.SetParent(CoreMgr.Instance.transform);
                }
            }
            if (instance == null) {
                instance = monoSingle.GetComponent<TimerManager>();
                if (instance == null) {
                    instance = monoSingle.AddComponent<TimerManager>();
                }
                if (monoSingle.transform.parent == null) {
                    DontDestroyOnLoad(monoSingle);
                }
            }
            return instance;
        }
    }

    protected void Awake() {
        this.timerGO = new GameObject();
        this.timerGO.name = "TimerCpts";
        this.timerGO.transform.SetParent(monoSingle.transform);
        this.freeTimers = new List<Timer>();
    }

    internal void Dispose() {
        if (this.timerGO != null) {
            Timer[] timers = this.timerGO.GetComponents<Timer>();
            foreach (Timer timer in timers) {
                timer.Dispose();
            }
            Destroy(this.timerGO);
            this.timerGO = null;
        }

        // After Dispose the free list is null, so BorrowTimer and ReturnTimer cannot be used
        // again.
        this.freeTimers = null;
    }

    protected void OnDestroy() {
        if (!this.destroyed) {
            this.Dispose();
        }
    }

    private Timer CreateTimer(float interval, int repeatCount) {
        Timer timer = this.timerGO.AddComponent<Timer>();
        timer.interval = interval;
        timer.repeatCount = repeatCount;
        return timer;
    }

    //从空闲Timer池中借一个Timer
    public Timer BorrowTimer(float interval, int repeatCount = 0) {
        Timer timer = null;
        //如果池中还有空闲Timer，则借一个
        if (this.freeTimers.Count > 0) {
            // Takes the oldest returned timer first, since ReturnTimer appends to the end of the
            // list.
            timer = this.freeTimers[0];
            this.freeTimers.RemoveAt(0);
            //必须设置为true，因为如果为false的话，Timer的协程将永远无法启动
            timer.enabled = true;
            // Interval and repeatCount are overwritten. ReturnTimer left the timer stopped, reset
            // and without notifiers, so callers attach notifiers and call Play themselves.
            timer.interval = interval;
            timer.repeatCount = repeatCount;
        } else {
            timer = this.CreateTimer(interval, repeatCount);
        }

        return timer;
    }
    //归还一个定时器， 归还后，定时器将回到池中，供BorrowTimer使用
    public void ReturnTimer(Timer timer) {
        if (destroyed) {
            return;
        }
        //必须判断是否存在，如果多次归还同一个Timer，将会出现一个Timer被多人使用的情况
        //代码里是有多处逻辑调用，确保释放。目前添加了判断，确保Timer只能被释放一次
        if (this.freeTimers.IndexOf(timer) != -1) {
            // IndexOf searches the free list linearly, so each return costs time in proportion to
            // the pool size.
            Debugger.LogError("TimeMgr.ReturnTimer:freeTimers.IndexOf(timer) != -1,退还逻辑出错，请检查逻辑，同一个Timer被多次退还");
            return;
        }
        //从引擎层关闭定时器
        timer.Stop();
        //清空所有事件
        timer.ClearNotifiers();
        //重置Timer
        timer.Reset();
        //enabled不能删除，而且要在最后设置为false，因为这里触发ondisabled函数，会中断某些协成
        timer.enabled = false;
        //将Timer逻辑对象加入到空闲Timer池中
        this.freeTimers.Add(timer);
    }
}
