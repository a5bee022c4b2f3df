/*
 * UI show effects, numbered implicitly from NoEffect 0 to Random 10.
 */
namespace FensaBex.Common
{
    public enum ShowStyle
    {
       
        NoEffect,
        PopMiddle,
        MoveUp,
        MoveDown,
        MoveLeft,
        MoveRight,
        MoveUp_EASE_OUT,
        MoveDown_EASE_OUT,
        MoveLeft_EASE_OUT,
        MoveRight_EASE_OUT,
        Random
    }

}
