/*
 * System loader that registers a manager for treasure-box view models, and then the treasure-box
 * controller, in the container.
 */
namespace TaldeTec
{

    public class TreasureBoxLoaderBase : uFrame.Kernel.SystemLoader
    {
        private ExploreTreasureBoxController _ExploreTreasureBoxController;

        [uFrame.IOC.Inject]
        public virtual ExploreTreasureBoxController ExploreTreasureBoxController
        {
            get
            {
                // If injection has supplied no controller, the container creates one on the first
                // read, and this field then caches it.
                if(_ExploreTreasureBoxController == null)
                {
                    _ExploreTreasureBoxController = this.Container.CreateInstance(typeof(ExploreTreasureBoxController)) as ExploreTreasureBoxController;
                }
                return _ExploreTreasureBoxController;
            }
            set
            {
                _ExploreTreasureBoxController = value;
            }
       }

        public override void Load()
        {
            this.Container.RegisterViewModelManager<ExploreTreasureBoxViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ExploreTreasureBoxViewModel>());
            // Reading the property here creates the controller if needed, so registration always
            // has an instance to register.
            this.Container.RegisterController<ExploreTreasureBoxController>(this.ExploreTreasureBoxController);
        }

    }
}
