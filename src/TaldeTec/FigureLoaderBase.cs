/*
 * Wires nine controllers into the dependency container. Each controller sits behind an [Inject]
 * property that keeps an injected instance when one is supplied and otherwise builds one through
 * the container on first read, caching it in a private field. Load then registers, type by type, a
 * fresh ViewModelManager for each view model followed by the matching controller, reading every
 * property so any controller not yet injected is created at that point. FigureLoader extends Load
 * to add the figure service afterwards.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.IOC;

namespace TaldeTec
{
	public class FigureLoaderBase : SystemLoader
	{
		/// <summary>
		/// Backing fields for the controller properties; each stays null until injection sets it or
		/// the getter creates it, and then holds that one instance for later reads.
		/// </summary>
		private KnapsacksController _KnapsacksController;
		private FigureSetMealItemController _FigureSetMealItemController;
		private SetmealProcessRewardController _SetmealProcessRewardController;
		private SetMealShowFigureItemController _SetMealShowFigureItemController;
		private PathKnapsacksController _PathKnapsacksController;
		private FigureSetMealController _FigureSetMealController;
		private SetMealShowController _SetMealShowController;
		private FigureItemController _FigureItemController;
		private FigureDetailGuiController _FigureDetailGuiController;

		/// <summary>
		/// The Inject attribute lets the container assign the controller; the setter stores
		/// whatever it receives, including null, and a null makes the next read create a new
		/// instance.
		/// </summary>
		[Inject]
		public virtual KnapsacksController KnapsacksController
		{
			get
			{
				// Only a read that finds the field empty builds a controller, so repeated reads
				// return the same instance. The as cast yields null if the created object is not a
				// KnapsacksController, and the next read then tries again.
				if (_KnapsacksController == null)
				{
					_KnapsacksController = Container.CreateInstance(typeof(KnapsacksController)) as KnapsacksController;
				}
				return _KnapsacksController;
			}
			set
			{
				this._KnapsacksController = value;
			}
        }
        
		/// <summary>
		/// Same inject-or-create pattern as above, repeated for each remaining controller.
		/// </summary>
		[Inject]
		public virtual FigureSetMealItemController FigureSetMealItemController
		{
			get
			{
				if (_FigureSetMealItemController == null)
				{
					_FigureSetMealItemController = Container.CreateInstance(typeof(FigureSetMealItemController)) as FigureSetMealItemController;
				}
				return _FigureSetMealItemController;
			}
			set
			{
				this._FigureSetMealItemController = value;
			}
        }
        
		[Inject]
		public virtual SetmealProcessRewardController SetmealProcessRewardController
		{
			get
			{
				if (_SetmealProcessRewardController == null)
				{
					_SetmealProcessRewardController = Container.CreateInstance(typeof(SetmealProcessRewardController)) as SetmealProcessRewardController;
				}
				return _SetmealProcessRewardController;
			}
			set
			{
				this._SetmealProcessRewardController = value;
			}
        }
        
		[Inject]
		public virtual SetMealShowFigureItemController SetMealShowFigureItemController
		{
			get
			{
				if (_SetMealShowFigureItemController == null)
				{
					_SetMealShowFigureItemController = Container.CreateInstance(typeof(SetMealShowFigureItemController)) as SetMealShowFigureItemController;
				}
				return _SetMealShowFigureItemController;
			}
			set
			{
				this._SetMealShowFigureItemController = value;
			}
        }
        
		[Inject]
		public virtual PathKnapsacksController PathKnapsacksController
		{
			get
			{
				if (_PathKnapsacksController == null)
				{
					_PathKnapsacksController = Container.CreateInstance(typeof(PathKnapsacksController)) as PathKnapsacksController;
				}
				return _PathKnapsacksController;
			}
			set
			{
				this._PathKnapsacksController = value;
			}
        }
        
		[Inject]
		public virtual FigureSetMealController FigureSetMealController
		{
			get
			{
				if (_FigureSetMealController == null)
				{
					_FigureSetMealController = Container.CreateInstance(typeof(FigureSetMealController)) as FigureSetMealController;
				}
				return _FigureSetMealController;
			}
			set
			{
				this._FigureSetMealController = value;
			}
        }
        
		[Inject]
		public virtual SetMealShowController SetMealShowController
		{
			get
			{
				if (_SetMealShowController == null)
				{
					_SetMealShowController = Container.CreateInstance(typeof(SetMealShowController)) as SetMealShowController;
				}
				return _SetMealShowController;
			}
			set
			{
				this._SetMealShowController = value;
			}
        }
        
		[Inject]
		public virtual FigureItemController FigureItemController
		{
			get
			{
				if (_FigureItemController == null)
				{
					_FigureItemController = Container.CreateInstance(typeof(FigureItemController)) as FigureItemController;
				}
				return _FigureItemController;
			}
			set
			{
				this._FigureItemController = value;
			}
        }
        
		[Inject]
		public virtual FigureDetailGuiController FigureDetailGuiController
		{
			get
			{
				if (_FigureDetailGuiController == null)
				{
					_FigureDetailGuiController = Container.CreateInstance(typeof(FigureDetailGuiController)) as FigureDetailGuiController;
				}
				return _FigureDetailGuiController;
			}
			set
			{
				this._FigureDetailGuiController = value;
			}
        }
		/// <summary>
		/// Registers nine pairs in a fixed order, each view model's manager first and then its
		/// controller. Passing the property rather than the backing field triggers creation of any
		/// controller that was not injected before Load runs.
		/// </summary>
		public override void Load()
		{
			// Each view model type gets its own new ViewModelManager; none is shared between
			// types.
			Container.RegisterViewModelManager<KnapsacksViewModel>(new ViewModelManager<KnapsacksViewModel>());
			Container.RegisterController<KnapsacksController>(this.KnapsacksController);
			Container.RegisterViewModelManager<FigureSetMealItemViewModel>(new ViewModelManager<FigureSetMealItemViewModel>());
			Container.RegisterController<FigureSetMealItemController>(this.FigureSetMealItemController);
			Container.RegisterViewModelManager<SetmealProcessRewardViewModel>(new ViewModelManager<SetmealProcessRewardViewModel>());
			Container.RegisterController<SetmealProcessRewardController>(this.SetmealProcessRewardController);
			Container.RegisterViewModelManager<SetMealShowFigureItemViewModel>(new ViewModelManager<SetMealShowFigureItemViewModel>());
			Container.RegisterController<SetMealShowFigureItemController>(this.SetMealShowFigureItemController);
			Container.RegisterViewModelManager<PathKnapsacksViewModel>(new ViewModelManager<PathKnapsacksViewModel>());
			Container.RegisterController<PathKnapsacksController>(this.PathKnapsacksController);
			Container.RegisterViewModelManager<FigureSetMealViewModel>(new ViewModelManager<FigureSetMealViewModel>());
			Container.RegisterController<FigureSetMealController>(this.FigureSetMealController);
			Container.RegisterViewModelManager<SetMealShowViewModel>(new ViewModelManager<SetMealShowViewModel>());
			Container.RegisterController<SetMealShowController>(this.SetMealShowController);
			Container.RegisterViewModelManager<FigureItemViewModel>(new ViewModelManager<FigureItemViewModel>());
			Container.RegisterController<FigureItemController>(this.FigureItemController);
			Container.RegisterViewModelManager<FigureDetailGuiViewModel>(new ViewModelManager<FigureDetailGuiViewModel>());
			// Last pair; FigureLoader.Load calls this method before registering its service, so
			// all controllers are in the container by then.
			Container.RegisterController<FigureDetailGuiController>(this.FigureDetailGuiController);
		}
	}
}
