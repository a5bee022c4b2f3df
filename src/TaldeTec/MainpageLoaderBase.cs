/*
 * Registers the main page's view model managers and controllers in the uFrame container when Load
 * runs. Each controller property returns the injected instance if one was set. Otherwise its first
 * read creates one through Container.CreateInstance and caches it, so Load registers whichever
 * instance the property yields.
 */
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;

namespace TaldeTec
{
/// MainpageLoader加载器（uFrame自动生成）
public class MainpageLoaderBase : SystemLoader {
	private MainPageRouteProcessController _MainPageRouteProcessController;
	private MainpageController _MainpageController;
	[Inject]
	public virtual MainPageRouteProcessController MainPageRouteProcessController
	{
		get
		{
			// The null check means creation happens only on the first read without an injected
			// value; later reads return the cached field.
			if (_MainPageRouteProcessController == null)
			{
				_MainPageRouteProcessController = Container.CreateInstance(typeof(MainPageRouteProcessController))
				as MainPageRouteProcessController;
			}
			return _MainPageRouteProcessController;
		}
		set
		{
			_MainPageRouteProcessController = value;
		}
	}
	[Inject]
	public virtual MainpageController MainpageController
	{
		get
		{
			// Same lazy pattern as the route progress controller: create through the container
			// once, then reuse.
			if (_MainpageController == null)
			{
				_MainpageController = Container.CreateInstance(typeof(MainpageController))
				as MainpageController;
			}
			return _MainpageController;
		}
		set
		{
			_MainpageController = value;
		}
	}
	public override void Load()
	{
		// For each pair, the view model manager is registered before the controller that works on
		// it.
		this.RegisterViewModelManager<MainPageRouteProcessViewModel>(Container,new ViewModelManager<MainPageRouteProcessViewModel>());
		// Reading the property here triggers lazy creation when nothing was injected.
		this.RegisterController<MainPageRouteProcessController>(Container,MainPageRouteProcessController);
		this.RegisterViewModelManager<MainpageViewModel>(Container,new ViewModelManager<MainpageViewModel>());
		this.RegisterController<MainpageController>(Container,MainpageController);
	}
}
}
