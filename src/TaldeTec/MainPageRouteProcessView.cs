// ReSharper disable once CheckNamespace

using TaldeTec;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
/// <summary>
/// Route progress view that adds two inspector-assigned RectTransform references to the generated
/// base and otherwise defers to it.
/// </summary>
public class MainPageRouteProcessView : MainPageRouteProcessViewBase {

    /// <summary>
    /// SerializeField lets this private reference be assigned in the Unity inspector.
    /// </summary>
    [SerializeField]
    private RectTransform _processGoRect;
    [SerializeField]
    private RectTransform[] _leftRight;
	protected override void InitializeViewModel(ViewModel model) {
		base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
}
}
