// Stand-in for uFrame MVVM's bindings, written from the game's calls: property and command
// bindings, collection-to-view bindings, and the uGUI bindings for Text, InputField, Slider and
// Toggle.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace uFrame.MVVM.Bindings
{
    public interface IBinding : IDisposable
    {
        string BindingName { get; set; }
        void Bind();
        void Unbind();
    }

    public static class ViewBindings
    {
        public static T EnsureComponent<T>(this GameObject go) where T : Component
        {
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        /// <summary>Calls the handler on every set and at once with the current value; onlyWhenChanged: only when the value changes.</summary>
        public static IDisposable BindProperty<T>(this IBindable bindable, P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            if (!onlyWhenChanged) changed(property.Value);
            var sets = onlyWhenChanged ? property.Where(v => !EqualityComparer<T>.Default.Equals(property.LastValue, v)) : property;
            return bindable.AddBinding(sets.Subscribe(changed));
        }

        public static IDisposable BindCommandExecuted<T>(this ViewBase view, Signal<T> command, Action<T> executed) where T : ViewModelCommand, new()
        {
            return view.AddBinding(command.Subscribe(executed));
        }

        /// <summary>Keeps one child view per item of the collection, made by createView and put under parent.</summary>
        public static IDisposable BindToViewCollection<T>(this ViewBase view, ModelCollection<T> collection, Func<ViewModel, ViewBase> createView,
            Action<ViewBase> added, Action<ViewBase> removed, Transform parent, bool viewFirst = false)
        {
            // viewFirst is never read in this stub, so createView always makes one child view for
            // each item, while in uFrame viewFirst makes the binding start from the views already
            // under the parent.
            parent = parent != null ? parent : view.transform;
            var views = new List<ViewBase>();
            Action<T> add = item =>
            {
                var child = createView(item as ViewModel);
                if (child == null) return;
                child.transform.SetParent(parent, false);
                views.Add(child);
                added?.Invoke(child);
            };
            Action<T> remove = item =>
            {
                foreach (var child in views.Where(v => v != null && ReferenceEquals(v.ViewModelObject, item)).ToList())
                {
                    views.Remove(child);
                    removed?.Invoke(child);
                    if (child != null) UnityEngine.Object.Destroy(child.gameObject);
                }
            };
            foreach (var item in collection.ToList()) add(item);
            NotifyCollectionChangedEventHandler handler = (s, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    foreach (var child in views.ToList())
                    {
                        removed?.Invoke(child);
                        if (child != null) UnityEngine.Object.Destroy(child.gameObject);
                    }
                    views.Clear();
                    return;
                }
                if (e.OldItems != null) foreach (T item in e.OldItems) remove(item);
                if (e.NewItems != null) foreach (T item in e.NewItems) add(item);
            };
            collection.CollectionChanged += handler;
            return view.AddBinding(Disposable.Create(() => collection.CollectionChanged -= handler));
        }
    }

    public static class UGUIExtensions
    {
        public static IDisposable BindTextToProperty<T>(this ViewBase view, Text text, P<T> property)
        {
            if (text == null) return Disposable.Empty;
            text.text = property.Value?.ToString() ?? "";
            return view.AddBinding(property.Subscribe(v => text.text = v?.ToString() ?? ""));
        }

        public static IDisposable BindInputFieldToProperty(this ViewBase view, InputField input, P<string> property)
        {
            if (input == null) return Disposable.Empty;
            input.text = property.Value ?? "";
            var a = property.Subscribe(v => { if (input.text != v) input.text = v ?? ""; });
            UnityEngine.Events.UnityAction<string> back = v => property.Value = v;
            input.onValueChanged.AddListener(back);
            return view.AddBinding(new CompositeDisposable(a, Disposable.Create(() => input.onValueChanged.RemoveListener(back))));
        }

        public static IDisposable BindSliderToProperty(this ViewBase view, Slider slider, P<float> property)
        {
            if (slider == null) return Disposable.Empty;
            slider.value = property.Value;
            var a = property.Subscribe(v => slider.value = v);
            UnityEngine.Events.UnityAction<float> back = v => property.Value = v;
            slider.onValueChanged.AddListener(back);
            return view.AddBinding(new CompositeDisposable(a, Disposable.Create(() => slider.onValueChanged.RemoveListener(back))));
        }

        public static IDisposable BindToggleToProperty(this ViewBase view, Toggle toggle, P<bool> property)
        {
            if (toggle == null) return Disposable.Empty;
            toggle.isOn = property.Value;
            var a = property.Subscribe(v => toggle.isOn = v);
            UnityEngine.Events.UnityAction<bool> back = v => property.Value = v;
            toggle.onValueChanged.AddListener(back);
            return view.AddBinding(new CompositeDisposable(a, Disposable.Create(() => toggle.onValueChanged.RemoveListener(back))));
        }

        public static IDisposable BindButtonToCommand<T>(this ViewBase view, Button button, Signal<T> command) where T : ViewModelCommand, new()
        {
            if (button == null) return Disposable.Empty;
            UnityEngine.Events.UnityAction click = () => command.OnNext(new T { Sender = view.ViewModelObject });
            button.onClick.AddListener(click);
            return view.AddBinding(Disposable.Create(() => button.onClick.RemoveListener(click)));
        }
    }
}

namespace uFrame.MVVM.Attributes
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class UFGroupAttribute : Attribute
    {
        public UFGroupAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class UFToggleGroupAttribute : Attribute
    {
        public UFToggleGroupAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}

namespace uFrame.MVVM.Attributes
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ReadOnlyAttribute : Attribute { }
}

namespace uFrame.Attributes
{
    /// <summary>Shows a view model property in the designer's inspector.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class InspectorFieldAttribute : Attribute
    {
        public InspectorFieldAttribute() { }
        public InspectorFieldAttribute(string title) { Title = title; }
        public string Title { get; }
    }

    /// <summary>Marks a view model property as an input of the designer's graph.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class InputAttribute : Attribute { }
}
