// Stand-in for uFrame MVVM's views, written from the game's calls: a view fetches or is given a
// view model, binds to it once the kernel is loaded, and can make child views for view models.
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace uFrame.MVVM.Views
{
    public struct ViewCreatedEvent
    {
        public bool IsInstantiated;
        public IScene Scene;
        public ViewBase View;
    }

    public struct ViewDestroyedEvent
    {
        public ViewBase View;
        public IScene Scene;
    }

    public class MVVMComponent : uFrameComponent
    {
        /// <summary>Makes a view for the view model from a blank prefab of the view class that binds that type, under this object.</summary>
        public ViewBase InstantiateView(ViewModel model)
        {
            var viewType = ViewService.ViewTypeFor(model.GetType());
            if (viewType == null) return null;
            return InstantiateView(EngineHost.CreatePlaceholderPrefab(viewType.Name, viewType), model);
        }

        public ViewBase InstantiateView(GameObject prefab, ViewModel model)
        {
            var go = Instantiate(prefab);
            go.transform.SetParent(transform, false);
            // A blank prefab carries the view class that binds the model.
            var view = go.GetComponent<ViewBase>() ?? (ViewBase)go.GetComponent(ViewService.ViewTypeFor(model.GetType()));
            view.ViewModelObject = model;
            return view;
        }

        public ViewBase InstantiateView(GameObject prefab, ViewModel model, Vector3 position, Quaternion rotation)
        {
            var view = InstantiateView(prefab, model);
            view.transform.position = position;
            view.transform.rotation = rotation;
            return view;
        }
    }

    /// <summary>A component on a view's object that binds with the view.</summary>
    public abstract class ViewComponent : MonoBehaviour
    {
        ViewBase m_View;

        public ViewBase View { get { return m_View ?? (m_View = GetComponentInParent<ViewBase>()); } set { m_View = value; } }

        public virtual void Awake() { }
        public virtual void Bind(ViewBase view) { }
        public virtual void Unbind(ViewBase view) { }
    }

    public abstract class ViewBase : MVVMComponent, IView, IBindable
    {
        ViewModel m_Model;
        readonly List<IDisposable> m_Bindings = new List<IDisposable>();
        bool m_KernelReady;

        [SerializeField] string _id = "";

        public virtual Type ViewModelType { get { return typeof(ViewModel); } }
        public virtual string DefaultIdentifier { get { return null; } }
        public string Identifier { get { return string.IsNullOrEmpty(_id) ? DefaultIdentifier : _id; } set { _id = value; } }
        public string ViewName { get; set; }
        public bool IsBound { get; private set; }
        public ViewCreatedEvent? CreateEventData { get; set; }

        public ViewModel ViewModelObject
        {
            get { return m_Model; }
            set
            {
                if (ReferenceEquals(m_Model, value)) return;
                if (IsBound) Unbind();
                m_Model = value;
                if (m_Model != null && m_KernelReady) SetupBindings();
            }
        }

        protected virtual void InitializeViewModel(ViewModel model) { }

        /// <summary>Lets the view write its inspector values into a view model it created.</summary>
        public void InitializeFromView(ViewModel model) { InitializeViewModel(model); }

        public virtual void Bind() { }
        public virtual void AfterBind() { }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            m_KernelReady = true;
            if (m_Model == null) m_Model = ViewService.FetchViewModel(this);
            if (!IsBound && m_Model != null) SetupBindings();
        }

        void SetupBindings()
        {
            IsBound = true;
            Bind();
            foreach (var c in GetComponents<ViewComponent>()) c.Bind(this);
            AfterBind();
            CreateEventData = new ViewCreatedEvent { View = this, IsInstantiated = true };
        }

        public IDisposable AddBinding(IDisposable binding)
        {
            m_Bindings.Add(binding);
            return binding;
        }

        public void AddBinding(IBinding binding) { AddBinding((IDisposable)binding); }
        public void RemoveBinding(IBinding binding) { m_Bindings.Remove(binding); binding.Dispose(); }

        public virtual void Unbind()
        {
            foreach (var c in GetComponents<ViewComponent>()) c.Unbind(this);
            foreach (var b in m_Bindings.ToArray()) b.Dispose();
            m_Bindings.Clear();
            IsBound = false;
        }

        protected override void OnDestroy()
        {
            if (IsBound) Unbind();
            base.OnDestroy();
        }
    }
}

namespace uFrame.MVVM.Services
{
    using uFrame.MVVM.Views;

    /// <summary>Gives a view its view model: the one registered under its identifier, else a new one its controller initialises.</summary>
    public class ViewService : SystemServiceMonoBehavior
    {
        static readonly Dictionary<string, ViewModel> s_ById = new Dictionary<string, ViewModel>();

        public static ViewModel FetchViewModel(ViewBase view)
        {
            if (view.ViewModelObject != null) return view.ViewModelObject;
            var type = view.ViewModelType;
            if (type == null || type.IsAbstract) return null;
            var id = view.Identifier;
            ViewModel vm;
            if (!string.IsNullOrEmpty(id) && s_ById.TryGetValue(type.FullName + "/" + id, out vm)) return vm;
            vm = MVVMKernelExtensions.CreateViewModel(type, id);
            view.InitializeFromView(vm);
            if (!string.IsNullOrEmpty(id)) s_ById[type.FullName + "/" + id] = vm;
            return vm;
        }

        static Dictionary<Type, Type> s_ViewTypes;

        /// <summary>The view class that binds a view model type.</summary>
        public static Type ViewTypeFor(Type viewModelType)
        {
            if (s_ViewTypes == null)
            {
                s_ViewTypes = new Dictionary<Type, Type>();
                foreach (var t in typeof(ViewService).Assembly.GetTypes())
                {
                    if (t.IsAbstract || !typeof(ViewBase).IsAssignableFrom(t) || t.GetConstructor(Type.EmptyTypes) == null) continue;
                    var vmType = ((ViewBase)Activator.CreateInstance(t)).ViewModelType;
                    if (vmType != null && (!s_ViewTypes.ContainsKey(vmType) || s_ViewTypes[vmType].IsAssignableFrom(t))) s_ViewTypes[vmType] = t;
                }
            }
            Type v;
            return s_ViewTypes.TryGetValue(viewModelType, out v) ? v : null;
        }
    }
}
