/*
 * Counts outstanding busy operations on a lazily created shared instance and notifies listeners. A
 * decrement fires onBusynessEnd only when the count reaches zero, clamping it there, so extra
 * decrements fire again without going negative.
 */
using UnityEngine;

public class HttpBusyness
{
    protected static HttpBusyness instance;
    public static bool hasInstance 
    {
        get
        {
            return instance != null;
        }
    }
    public delegate void Notifiler(params object[] panelArgs);
    public Notifiler onBusynessStart;
    public Notifiler onBusynessEnd;
    private int busynessCount;
    public static HttpBusyness GetInstance()
    {
        if (!hasInstance)
        {
            instance = new HttpBusyness();
        }
        return instance;
    }
    public HttpBusyness() { }
    public void BusynessCountIncrement(params object[] panelArgs)
    {
        busynessCount++;
        // The count is never negative before the increment, so this test always passes and every
        // call fires onBusynessStart, not just the first.
        if (busynessCount >= 1 && onBusynessStart != null)
        {
            onBusynessStart(panelArgs);
        }
    }
    public void BusynessCountDescending(params object[] panelArgs)
    {
        busynessCount--;
        if (busynessCount <= 0)
        {
            busynessCount = 0;
            if (onBusynessEnd != null)
            {
                onBusynessEnd(panelArgs);
            }
        }
        
    }
}
