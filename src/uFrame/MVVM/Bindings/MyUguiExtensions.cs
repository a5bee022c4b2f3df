/*
 * Wires a GameObject's Button click to a uFrame command signal and returns a handle that undoes
 * the wiring when disposed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Attributes;
using UniRx;
using System.Linq.Expressions;

namespace uFrame.MVVM.Bindings {
    static class MyUguiExtensions {
        public static IDisposable BindGameObjectToCommand<T>(this ViewBase view, GameObject gameObject, Signal<T> command)
            where T : ViewModelCommand, new() {
            // A null object yields an empty disposable, so callers can dispose the result without
            // checking.
            if (gameObject == null) {
                return Disposable.Empty;
            }

            var button = gameObject.EnsureComponent<Button>();
            // Each click sends a new command whose Sender is the view model the view holds at the
            // moment of the click.
            UnityEngine.Events.UnityAction onClick = () => command.OnNext(new T() { Sender = view.ViewModelObject });
            button.onClick.AddListener(onClick);
            // RemoveListener needs the same delegate instance that was added, which is why onClick
            // is kept in a local variable.
            return Disposable.Create(() => button.onClick.RemoveListener(onClick));
        }
    }
}
