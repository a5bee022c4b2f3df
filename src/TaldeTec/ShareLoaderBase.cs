/*
 * Registers the share feature with the container: Load first adds a view model manager for
 * ShareMainViewModel and then the controller.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
namespace TaldeTec
{
    public class ShareLoaderBase : SystemLoader
    {
        private ShareMainController _ShareMainController;
        
        [Inject]
        public virtual ShareMainController ShareMainController
        {
            get
            {
                // If injection left the field empty, the first read creates the controller through
                // the container, and later reads return that same object.
                if (this._ShareMainController == null)
                {
                    this._ShareMainController = this.Container.CreateInstance(typeof(ShareMainController)) as ShareMainController;
                }
                return this._ShareMainController;
            }
            set
            {
                this._ShareMainController = value;
            }
        }

        public override void Load()
        {
            this.Container.RegisterViewModelManager( new ViewModelManager<ShareMainViewModel>());
            this.Container.RegisterController(this.ShareMainController);
        }
    }
}
