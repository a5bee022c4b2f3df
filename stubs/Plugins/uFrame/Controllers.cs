// Stand-in for uFrame MVVM's controllers and kernel extensions, written from the game's calls:
// a controller creates and initialises the view models of its type, also those that views or
// services create; loaders register controllers and view model managers in the container.
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using UniRx;

namespace uFrame.MVVM
{
    public abstract class Controller : SystemService
    {
        Type m_ViewModelType;

        [Inject]
        public IUFrameContainer Container { get; set; }

        /// <summary>The view model type this controller makes, learned from CreateEmpty.</summary>
        public Type ViewModelType { get { return m_ViewModelType ?? (m_ViewModelType = CreateEmpty()?.GetType()); } }

        public override void Setup()
        {
            base.Setup();
            OnEvent<ViewModelCreatedEvent>().Subscribe(e =>
            {
                if (e.ViewModel != null && e.ViewModel.GetType() == ViewModelType) Initialize(e.ViewModel);
            }).DisposeWith(this);
            OnEvent<ViewModelDestroyedEvent>().Subscribe(e =>
            {
                if (e.ViewModel != null && e.ViewModel.GetType() == ViewModelType) DisposingViewModel(e.ViewModel);
            }).DisposeWith(this);
        }

        public virtual void Initialize(ViewModel viewModel) { }
        public virtual ViewModel CreateEmpty() { return null; }
        public virtual void DisposingViewModel(ViewModel viewModel) { }

        /// <summary>Makes a view model of another type and lets its controller initialise it.</summary>
        public TViewModel CreateViewModel<TViewModel>(string identifier = null) where TViewModel : ViewModel
        {
            return MVVMKernelExtensions.CreateViewModel<TViewModel>(identifier);
        }

        public ViewModel Create() { return Create(Guid.NewGuid().ToString()); }

        public ViewModel Create(string identifier)
        {
            var vm = CreateEmpty();
            vm.Identifier = identifier;
            Initialize(vm);
            return vm;
        }
    }

    public static class MVVMKernelExtensions
    {
        /// <summary>Makes a view model of the type and lets its controller initialise it.</summary>
        public static ViewModel CreateViewModel(Type type, string identifier = null)
        {
            var vm = (ViewModel)Activator.CreateInstance(type, uFrameKernel.EventAggregator);
            vm.Identifier = identifier ?? Guid.NewGuid().ToString();
            uFrameKernel.EventAggregator.Publish(new ViewModelCreatedEvent { ViewModel = vm });
            return vm;
        }

        public static T CreateViewModel<T>(string identifier = null) where T : ViewModel { return (T)CreateViewModel(typeof(T), identifier); }

        public static T CreateViewModel<T>(this ISystemService service, string identifier = null) where T : ViewModel { return CreateViewModel<T>(identifier); }

        /// <summary>The loaders' registration of a view model manager and of a controller, called in their static form.</summary>
        public static void RegisterViewModelManager<TViewModel>(IUFrameContainer container, IViewModelManager<TViewModel> manager) where TViewModel : ViewModel { container.RegisterViewModelManager(manager); }

        public static void RegisterController<TController>(IUFrameContainer container, TController controller) where TController : Controller { container.RegisterController(controller); }

        public static IDisposable DisposeWith(this IDisposable disposable, ViewModel viewModel)
        {
            viewModel.Disposer.Add(disposable);
            return disposable;
        }
    }
}

/// <summary>Registration of controllers and view model managers; the loaders call these on their container with no using.</summary>
public static class uFrameContainerExtensions
{
    public static void RegisterController<TController>(this IUFrameContainer container, TController controller) where TController : uFrame.MVVM.Controller
    {
        container.RegisterInstance(typeof(uFrame.MVVM.Controller), controller, controller.GetType().Name, false);
        container.RegisterInstance(typeof(ISystemService), controller, controller.GetType().Name, false);
        container.RegisterInstance(typeof(TController), controller, null, false);
    }

    public static void RegisterViewModelManager<TViewModel>(this IUFrameContainer container, IViewModelManager<TViewModel> manager) where TViewModel : ViewModel
    {
        var name = typeof(TViewModel).Name.Replace("ViewModel", "");
        container.RegisterInstance(typeof(IViewModelManager), manager, name, false);
        container.RegisterInstance(typeof(IViewModelManager<TViewModel>), manager, name, false);
        container.RegisterInstance(typeof(IViewModelManager<TViewModel>), manager, null, false);
    }
}
