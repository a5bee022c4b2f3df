/*
 * Registers the theme system with the container: Load adds a new view model manager and the
 * controller for ThemeGuiViewModel, then the same pair for PlaceThemeItemViewModel. Each
 * controller comes from its property, which falls back to creating one through the container when
 * none was injected.
 */
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Attributes;


namespace TaldeTec
{
    public class ThemeLoaderBase : SystemLoader
    {
		private ThemeGuiController _ThemeGuiController;
		private PlaceThemeItemController _PlaceThemeItemController;	        

		
		[Inject]
		public virtual ThemeGuiController ThemeGuiController
		{
			get {
				// On first access without injection, the controller is created through the
				// container and kept, so later reads return the same instance; a set replaces it.
				if (_ThemeGuiController == null)
				{
					
					_ThemeGuiController = (Container.CreateInstance(typeof(ThemeGuiController), null)) as ThemeGuiController;
                
				}
				return _ThemeGuiController;
			}
            set { _ThemeGuiController = value; }
			
		}
		
		
		[Inject]
		public virtual PlaceThemeItemController PlaceThemeItemController
		{
			get {
				// Same lazy creation as ThemeGuiController: created once through the container
				// when nothing was injected.
				if (_PlaceThemeItemController == null)
				{
					
					_PlaceThemeItemController = (Container.CreateInstance(typeof(PlaceThemeItemController), null)) as PlaceThemeItemController;
                
				}
				return _PlaceThemeItemController;
			}
            set { _PlaceThemeItemController = value; }
			
		}
		        
        public override void Load()
        {
			// Each call to Load creates new, empty managers rather than reusing earlier ones.
			Container.RegisterViewModelManager<ThemeGuiViewModel>(new ViewModelManager<ThemeGuiViewModel>());
			Container.RegisterController<ThemeGuiController>(this.ThemeGuiController);

			Container.RegisterViewModelManager<PlaceThemeItemViewModel>(new ViewModelManager<PlaceThemeItemViewModel>());
			Container.RegisterController<PlaceThemeItemController>(this.PlaceThemeItemController);			
        }        
    }
}
