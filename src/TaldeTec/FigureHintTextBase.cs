using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using uFrame.MVVM.Views;
using uFrame.IOC;
using uFrame.MVVM.Bindings;

namespace TaldeTec
{
    /// <summary>
    /// <para>路線下方提示文字</para>
    /// </summary>
    public class FigureHintTextBase : ViewComponent
    {
    }
}
