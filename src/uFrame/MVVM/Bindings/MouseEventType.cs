/*
 * Mouse and visibility callbacks, named after Unity's MonoBehaviour messages and numbered
 * explicitly 0 to 8.
 */
namespace uFrame.MVVM.Bindings
{
    public enum MouseEventType
    {
        OnBecameInvisible = 0,
        OnBecameVisible = 1,
        OnMouseDown = 2,
        OnMouseDrag = 3,
        OnMouseEnter = 4,
        OnMouseExit = 5,
        OnMouseOver = 6,
        OnMouseUp = 7,
        OnMouseUpAsButton = 8,
    }
}
