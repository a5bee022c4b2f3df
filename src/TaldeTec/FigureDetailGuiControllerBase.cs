/*
 * Base controllers for four uFrame view model types: FigureDetailGui, FigureSetMeal,
 * FigureSetMealItem and Knapsacks. Each gets a view model manager injected under its own name,
 * adds each view model to it in Initialize and removes it in DisposingViewModel. Initialize also
 * points each command of the view model at a handler. The handler casts the command's Sender and
 * passes its int Argument to an empty virtual method that a subclass overrides to do the work. New
 * instances come from Create with a fresh GUID identifier, built by CreateEmpty with the
 * controller's EventAggregator.
 */
namespace TaldeTec
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.IOC;
    using UniRx;
    using TaldeTec;


    /// <summary>
    /// Subclasses override RefreshFigureDetail; the command wiring and manager bookkeeping stay
    /// here.
    /// </summary>
    public class FigureDetailGuiControllerBase : Controller
    {
        
        private IViewModelManager<FigureDetailGuiViewModel> _FigureDetailGuiViewModelManager;


		/// <summary>
		/// The container fills this in under the key "FigureDetailGui"; until then it is null and
		/// every member that uses the manager throws.
		/// </summary>
		[Inject("FigureDetailGui")]
        public IViewModelManager<FigureDetailGuiViewModel> FigureDetailGuiViewModelManager
        {
			get { return _FigureDetailGuiViewModelManager; }
			set { _FigureDetailGuiViewModelManager = value; }
		}

        /// <summary>
        /// Returns the manager's own collection, so it holds whatever view models are currently
        /// registered.
        /// </summary>
        public IEnumerable<FigureDetailGuiViewModel> FigureDetailGuiViewModels
        {
            get
            {
				return FigureDetailGuiViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// The base setup runs before the typed setup; the cast throws if the view model is some
        /// other type.
        /// </summary>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeFigureDetailGui(((FigureDetailGuiViewModel)viewModel));
        }
        
        public virtual FigureDetailGuiViewModel CreateFigureDetailGui()
        {
            // A new GUID string is used as the identifier, so each call asks Create for a separate
            // instance; the cast relies on CreateEmpty building this type.
            return ((FigureDetailGuiViewModel)(Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            // Builds the bare instance with the controller's EventAggregator; it is not yet
            // registered with the manager.
            return new FigureDetailGuiViewModel(EventAggregator);
        }
        
        /// <summary>
        /// The command's Action is set before the view model is registered, so a command run on it
        /// calls this controller's handler.
        /// </summary>
        public virtual void InitializeFigureDetailGui(FigureDetailGuiViewModel viewModel)
        {
			viewModel.RefreshFigureDetail.Action = RefreshFigureDetailHandler;
			this.FigureDetailGuiViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// The base cleanup runs before the view model is removed from the manager.
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            FigureDetailGuiViewModelManager.Remove(viewModel);
        }
        
        public virtual void RefreshFigureDetailHandler(RefreshFigureDetailCommand command)
        {
            // With "as", a Sender of some other type arrives as null and the handler passes the
            // null on without checking.
            RefreshFigureDetail(command.Sender as FigureDetailGuiViewModel, command.Argument);
        }
        /// <summary>
        /// Empty by default, so the command does nothing until a subclass overrides this; arg is
        /// the command's int Argument.
        /// </summary>
        public virtual void RefreshFigureDetail(FigureDetailGuiViewModel viewModel, int arg)
        {
        }
    }
}
namespace TaldeTec
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.IOC;
    using UniRx;
    using TaldeTec;


    public class FigureSetMealControllerBase : Controller
    {
        
        private IViewModelManager<FigureSetMealViewModel> _FigureSetMealViewModelManager;


		/// <summary>
		/// Resolved under "FigureSetMeal"; the same null-until-injected rule applies to every
		/// member that uses this manager.
		/// </summary>
		[Inject("FigureSetMeal")]
        public IViewModelManager<FigureSetMealViewModel> FigureSetMealViewModelManager
        {
			get { return _FigureSetMealViewModelManager; }
			set { _FigureSetMealViewModelManager = value; }
		}

        public IEnumerable<FigureSetMealViewModel> FigureSetMealViewModels
        {
            get
            {
				return FigureSetMealViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeFigureSetMeal(((FigureSetMealViewModel)viewModel));
        }
        
        public virtual FigureSetMealViewModel CreateFigureSetMeal()
        {
            return ((FigureSetMealViewModel)(Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new FigureSetMealViewModel(EventAggregator);
        }
        
        /// <summary>
        /// Wires two commands, RefreshSetMeal and ChooseSetMeal, each to its own handler before the
        /// view model is registered.
        /// </summary>
        public virtual void InitializeFigureSetMeal(FigureSetMealViewModel viewModel)
        {
			viewModel.RefreshSetMeal.Action = RefreshSetMealHandler;
			viewModel.ChooseSetMeal.Action = ChooseSetMealHandler;
			this.FigureSetMealViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            FigureSetMealViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Casts Sender with "as" and passes Argument on to RefreshSetMeal, which is empty until a
        /// subclass overrides it.
        /// </summary>
        public virtual void RefreshSetMealHandler(RefreshSetMealCommand command)
        {
            RefreshSetMeal(command.Sender as FigureSetMealViewModel, command.Argument);
        }
        
        /// <summary>
        /// Casts Sender with "as" and passes Argument on to ChooseSetMeal, which is empty until a
        /// subclass overrides it.
        /// </summary>
        public virtual void ChooseSetMealHandler(ChooseSetMealCommand command)
        {
            ChooseSetMeal(command.Sender as FigureSetMealViewModel, command.Argument);
        }
        public virtual void RefreshSetMeal(FigureSetMealViewModel viewModel, int arg)
        {
        }
        public virtual void ChooseSetMeal(FigureSetMealViewModel viewModel, int arg)
        {
        }
    }
}
namespace TaldeTec
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.IOC;
    using UniRx;
    using TaldeTec;


    public class FigureSetMealItemControllerBase : Controller
    {
        
        private IViewModelManager<FigureSetMealItemViewModel> _FigureSetMealItemViewModelManager;


		/// <summary>
		/// Resolved under "FigureSetMealItem" for this item type.
		/// </summary>
		[Inject("FigureSetMealItem")]
        public IViewModelManager<FigureSetMealItemViewModel> FigureSetMealItemViewModelManager
        {
			get { return _FigureSetMealItemViewModelManager; }
			set { _FigureSetMealItemViewModelManager = value; }
		}

        public IEnumerable<FigureSetMealItemViewModel> FigureSetMealItemViewModels
        {
            get
            {
				return FigureSetMealItemViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeFigureSetMealItem(((FigureSetMealItemViewModel)viewModel));
        }
        
        public virtual FigureSetMealItemViewModel CreateFigureSetMealItem()
        {
            return ((FigureSetMealItemViewModel)(Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new FigureSetMealItemViewModel(EventAggregator);
        }
        
        /// <summary>
        /// This type has no commands, so setup is only registration with the manager.
        /// </summary>
        public virtual void InitializeFigureSetMealItem(FigureSetMealItemViewModel viewModel)
        {
			this.FigureSetMealItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            FigureSetMealItemViewModelManager.Remove(viewModel);
        }
    }
}
namespace TaldeTec
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.IOC;
    using UniRx;
    using TaldeTec;


    public class KnapsacksControllerBase : Controller
    {
        
        private IViewModelManager<KnapsacksViewModel> _KnapsacksViewModelManager;


		/// <summary>
		/// Resolved under "Knapsacks"; members that use the manager need this injection first.
		/// </summary>
		[Inject("Knapsacks")]
        public IViewModelManager<KnapsacksViewModel> KnapsacksViewModelManager
        {
			get { return _KnapsacksViewModelManager; }
			set { _KnapsacksViewModelManager = value; }
		}

        public IEnumerable<KnapsacksViewModel> KnapsacksViewModels
        {
            get
            {
				return KnapsacksViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeKnapsacks(((KnapsacksViewModel)viewModel));
        }
        
        public virtual KnapsacksViewModel CreateKnapsacks()
        {
            return ((KnapsacksViewModel)(Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new KnapsacksViewModel(EventAggregator);
        }
        
        /// <summary>
        /// Wires three commands, GetKnapsacks, FigureCheck and ChangeFigures, before the view model
        /// is registered.
        /// </summary>
        public virtual void InitializeKnapsacks(KnapsacksViewModel viewModel)
        {
			viewModel.GetKnapsacks.Action = GetKnapsacksHandler;
			viewModel.FigureCheck.Action = FigureCheckHandler;
			viewModel.ChangeFigures.Action = ChangeFiguresHandler;
			this.KnapsacksViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            KnapsacksViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Each of the three handlers casts Sender with "as" and passes Argument to the matching
        /// empty virtual method below.
        /// </summary>
        public virtual void GetKnapsacksHandler(GetKnapsacksCommand command)
        {
            GetKnapsacks(command.Sender as KnapsacksViewModel, command.Argument);
        }
        
        public virtual void FigureCheckHandler(FigureCheckCommand command)
        {
            FigureCheck(command.Sender as KnapsacksViewModel, command.Argument);
        }
        
        public virtual void ChangeFiguresHandler(ChangeFiguresCommand command)
        {
            ChangeFigures(command.Sender as KnapsacksViewModel, command.Argument);
        }
        /// <summary>
        /// The three methods are empty by default; a subclass overrides them to act on the int
        /// argument.
        /// </summary>
        public virtual void GetKnapsacks(KnapsacksViewModel viewModel, int arg)
        {
        }
        public virtual void FigureCheck(KnapsacksViewModel viewModel, int arg)
        {
        }
        public virtual void ChangeFigures(KnapsacksViewModel viewModel, int arg)
        {
        }
    }
}
