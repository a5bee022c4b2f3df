using System;
using FensaBex.Common;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;

namespace uFrame.MVVM.Bindings {
    /// <summary>
    /// Binds a view's object to a command on a tap (point press) or on a long press, through the
    /// object's PressEventTriggerListener; disposing the result removes only this listener.
    /// </summary>
    static class MyUguiPressExtensions {
        public static IDisposable BindGameObjectPointPressToCommand<T>(this ViewBase view, GameObject gameObject, Signal<T> command)
            where T : ViewModelCommand, new() {
            if (gameObject == null) {
                return Disposable.Empty;
            }
            var listener = PressEventTriggerListener.Get(gameObject);
            Action<GameObject> onPress = go => command.OnNext(new T() { Sender = view.ViewModelObject });
            listener.OnPointPressCallback += onPress;
            return Disposable.Create(() => listener.OnPointPressCallback -= onPress);
        }

        public static IDisposable BindGameObjectPressToCommand<T>(this ViewBase view, GameObject gameObject, Signal<T> command)
            where T : ViewModelCommand, new() {
            if (gameObject == null) {
                return Disposable.Empty;
            }
            var listener = PressEventTriggerListener.Get(gameObject);
            Action<GameObject> onPress = go => command.OnNext(new T() { Sender = view.ViewModelObject });
            listener.OnPressCallback += onPress;
            return Disposable.Create(() => listener.OnPressCallback -= onPress);
        }
    }
}
