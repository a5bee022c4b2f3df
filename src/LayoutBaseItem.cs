/*
 * Base component holding a settable height and an empty overridable OnHeight hook for subclasses.
 */
using uFrame.Kernel;
using UnityEngine;
public class LayoutBaseItem : uFrameComponent
{
    float itemHeight;

    public float ItemHeight
    {
        get
        {
            return itemHeight;
        }
        set
        {
            itemHeight = value;
        }
    }

    public virtual void OnHeight()
    {
    }
}
