/*
 * Shows the view model's set-meal type on two toggles, one for Story and one for Place. An int
 * that matches neither type turns both toggles off.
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
    public class FigureSetMealView : FigureSetMealViewBase
    {
        public Action UpdateView;
        [SerializeField] private Toggle _storyBtn;
        [SerializeField] private Toggle _placeBtn;

        public override void SetMealTypeChanged(int arg1)
        {
            base.SetMealTypeChanged(arg1);
            // The int is cast to FigureSetMealType; setting isOn on a Unity Toggle can also raise
            // its onValueChanged listeners.
            var figureSetMealType = (FigureSetMealType) arg1;
            _storyBtn.isOn = figureSetMealType== FigureSetMealType.Story;
            _placeBtn.isOn = figureSetMealType== FigureSetMealType.Place;
        }
    }
}
