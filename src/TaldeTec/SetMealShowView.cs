/*
 * Passes IsRefreshView changes on to an optional callback that whoever owns this view can assign.
 */
using System;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace TaldeTec
{
    using UnityEngine.EventSystems;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Bindings;
    using System;
    using UnityEngine;
    using uFrame.IOC;
    using UniRx;
    //这个类没有被生成，但它可以被扩展或用于开发目的
    //这个类将是基类的一个特化，它有一些用于额外的ui反应
    public class SetMealShowView : SetMealShowViewBase
    {
        /// <summary>
        /// Invoked each time IsRefreshView becomes true; when it is null, nothing happens.
        /// </summary>
        public Action UpdateView;

        public override void IsRefreshViewChanged(bool arg1)
        {
            base.IsRefreshViewChanged(arg1);
            // A false value is ignored, so resetting the flag does not trigger an update.
            if (arg1)
            {
                UpdateView?.Invoke();
            }
        }
    }
}
