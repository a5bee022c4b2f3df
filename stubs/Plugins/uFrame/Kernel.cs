// Stand-in for the uFrame kernel, written from the game's calls: the kernel object that loads its
// child system loaders, registers and sets up the services, and publishes KernelLoadedEvent;
// uFrameComponent, the event aggregator, SystemLoader, SystemService and their extensions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UniRx;
using UnityEngine;

namespace uFrame.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class uFrameEventAttribute : Attribute
    {
        public uFrameEventAttribute() { }
        public uFrameEventAttribute(string title) { Title = title; }
        public string Title { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class uFrameVersionAttribute : Attribute
    {
        public uFrameVersionAttribute(string version) { Version = version; }
        public string Version { get; }
    }
}

namespace uFrame.Kernel
{
    /// <summary>Every event type gets one subject; subscribers see what is published after they subscribe.</summary>
    public class EventAggregator : IEventAggregator
    {
        readonly Dictionary<Type, object> m_Subjects = new Dictionary<Type, object>();
        public bool DebugEnabled { get; set; }

        Subject<TEvent> Get<TEvent>()
        {
            object s;
            if (!m_Subjects.TryGetValue(typeof(TEvent), out s)) m_Subjects[typeof(TEvent)] = s = new Subject<TEvent>();
            return (Subject<TEvent>)s;
        }

        public IObservable<TEvent> GetEvent<TEvent>() { return Get<TEvent>(); }

        public void Publish<TEvent>(TEvent evt)
        {
            if (DebugEnabled) Debug.Log("Publish " + typeof(TEvent).Name);
            Get<TEvent>().OnNext(evt);
        }
    }

    public struct GameReadyEvent { }

    public static class DisposableContainerExtensions
    {
        public static IDisposable DisposeWith(this IDisposable disposable, IDisposableContainer container)
        {
            container.Disposer.Add(disposable);
            return disposable;
        }
    }

    /// <summary>A MonoBehaviour that waits for the kernel, then calls KernelLoaded; it reaches events through the kernel.</summary>
    public class uFrameComponent : MonoBehaviour, IDisposableContainer
    {
        CompositeDisposable m_Disposer;

        public CompositeDisposable Disposer { get { return m_Disposer ?? (m_Disposer = new CompositeDisposable()); } set { m_Disposer = value; } }
        protected IEventAggregator EventAggregator { get { return uFrameKernel.EventAggregator; } }
        public uFrameKernel Kernel { get { return uFrameKernel.Instance; } }

        protected virtual void Start()
        {
            KernelLoading();
            if (uFrameKernel.IsKernelLoaded) KernelLoaded();
            else StartCoroutine(WaitForKernel());
        }

        IEnumerator WaitForKernel()
        {
            while (!uFrameKernel.IsKernelLoaded) yield return null;
            KernelLoaded();
        }

        public virtual void KernelLoading() { }
        public virtual void KernelLoaded() { }

        /// <summary>The game's customised component takes its data through this.</summary>
        public virtual void SetData(params object[] args) { }

        protected virtual void OnDestroy() { m_Disposer?.Dispose(); }

        public IObservable<TEvent> OnEvent<TEvent>() { return EventAggregator.GetEvent<TEvent>(); }

        public void Publish<TEvent>(TEvent eventMessage) { EventAggregator.Publish(eventMessage); }
    }

    public struct KernelLoadingEvent { }

    /// <summary>The kernel: a don't-destroy object whose children are the loaders and the MonoBehaviour services.</summary>
    public class uFrameKernel : MonoBehaviour
    {
        static IUFrameContainer s_Container;
        static IEventAggregator s_EventAggregator;

        public static uFrameKernel Instance { get; private set; }
        public static bool IsKernelLoaded { get; private set; }
        public static bool IsKernelLoading { get; internal set; }

        public static IUFrameContainer Container
        {
            get
            {
                if (s_Container == null)
                {
                    s_Container = new UFrameContainer();
                    s_Container.RegisterInstance<IUFrameContainer>(s_Container, false);
                    s_Container.RegisterInstance<IEventAggregator>(EventAggregator, false);
                }
                return s_Container;
            }
            set { s_Container = value; }
        }

        public static IEventAggregator EventAggregator
        {
            get { return s_EventAggregator ?? (s_EventAggregator = new EventAggregator()); }
            set { s_EventAggregator = value; }
        }

        public IEnumerable<ISystemService> Services { get { return Container.ResolveAll<ISystemService>(); } }

        /// <summary>Host and tests: forgets the kernel of an earlier run.</summary>
        public static void ResetKernel()
        {
            Instance = null; IsKernelLoaded = false; IsKernelLoading = false; s_Container = null; s_EventAggregator = null;
        }

        void Awake()
        {
            if (Instance != null && Instance != this)
            {
                Destroy(gameObject);
                return;
            }
            Instance = this;
            IsKernelLoading = true;
            DontDestroyOnLoad(gameObject);
            StartCoroutine(Startup());
        }

        IEnumerator Startup()
        {
            foreach (var loader in GetComponentsInChildren<ISystemLoader>(true))
            {
                loader.Container = Container;
                loader.EventAggregator = EventAggregator;
                Container.RegisterInstance(typeof(ISystemLoader), loader, loader.GetType().Name, false);
                loader.Load();
                yield return StartCoroutine(loader.LoadAsync());
            }
            foreach (var service in GetComponentsInChildren<SystemServiceMonoBehavior>())
                if (service.enabled) uFrameKernelExtensions.RegisterService(Container, (ISystemService)service);
            Container.InjectAll();
            var services = Container.ResolveAll<ISystemService>().ToList();
            foreach (var service in services) yield return StartCoroutine(service.SetupAsync());
            foreach (var service in services) service.Setup();
            foreach (var service in services) service.Loaded();
            EventAggregator.Publish(new SystemsLoadedEvent { Kernel = this });
            IsKernelLoaded = true;
            IsKernelLoading = false;
            EventAggregator.Publish(new KernelLoadedEvent { Kernel = this });
            yield return null;
            EventAggregator.Publish(new GameReadyEvent());
        }
    }

    public static class uFrameKernelExtensions
    {
        /// <summary>Registers the service as an ISystemService under its class name and under its own type.</summary>
        public static void RegisterService(this IUFrameContainer container, ISystemService service, string name = null)
        {
            container.RegisterInstance(typeof(ISystemService), service, service.GetType().Name, false);
            container.RegisterInstance(service.GetType(), service, name, false);
        }

        public static void RegisterService<TService>(this IUFrameContainer container, TService service, string name = null) where TService : ISystemService
        {
            container.RegisterInstance(typeof(ISystemService), service, typeof(TService).Name, false);
            container.RegisterInstance(typeof(TService), service, name, false);
        }

        public static IObservable<TEvent> OnEvent<TEvent>(this uFrameKernel kernel) { return uFrameKernel.EventAggregator.GetEvent<TEvent>(); }
        public static void Publish<TEvent>(this uFrameKernel kernel, TEvent evt) { uFrameKernel.EventAggregator.Publish(evt); }
        public static IObservable<TEvent> OnEvent<TEvent>(this ISystemService service) { return service.EventAggregator.GetEvent<TEvent>(); }
        public static void Publish<TEvent>(this ISystemService service, TEvent evt) { service.EventAggregator.Publish(evt); }
    }

    /// <summary>A kernel child that registers services and controllers in Load.</summary>
    public class SystemLoader : MonoBehaviour, ISystemLoader
    {
        public IUFrameContainer Container { get; set; }
        public IEventAggregator EventAggregator { get; set; }
        public virtual void Load() { }
        public virtual IEnumerator LoadAsync() { yield break; }

        public void RegisterViewModelManager<TViewModel>(IUFrameContainer container, uFrame.MVVM.ViewModels.IViewModelManager<TViewModel> manager) where TViewModel : uFrame.MVVM.ViewModels.ViewModel
        {
            container.RegisterViewModelManager(manager);
        }

        public void RegisterController<TController>(IUFrameContainer container, TController controller) where TController : uFrame.MVVM.Controller
        {
            container.RegisterController(controller);
        }
    }

    /// <summary>A plain-class service: injected, set up and loaded by the kernel.</summary>
    public class SystemService : ISystemService, IDisposable, IDisposableContainer
    {
        CompositeDisposable m_Disposer;

        [Inject]
        public IEventAggregator EventAggregator { get; set; }

        public CompositeDisposable Disposer { get { return m_Disposer ?? (m_Disposer = new CompositeDisposable()); } set { m_Disposer = value; } }

        public virtual void Setup() { }
        public virtual IEnumerator SetupAsync() { yield break; }
        public virtual void Loaded() { }
        public virtual void Dispose() { m_Disposer?.Dispose(); }

        public IObservable<TEvent> OnEvent<TEvent>() { return (EventAggregator ?? uFrameKernel.EventAggregator).GetEvent<TEvent>(); }
        public void Publish<TEvent>(TEvent evt) { (EventAggregator ?? uFrameKernel.EventAggregator).Publish(evt); }
    }

    /// <summary>A service that lives on a kernel child object.</summary>
    public class SystemServiceMonoBehavior : uFrameComponent, ISystemService
    {
        IEventAggregator ISystemService.EventAggregator
        {
            get { return uFrameKernel.EventAggregator; }
            set { uFrameKernel.EventAggregator = value; }
        }

        public virtual void Setup() { }
        public virtual IEnumerator SetupAsync() { yield break; }
        public virtual void Loaded() { }
    }
}
