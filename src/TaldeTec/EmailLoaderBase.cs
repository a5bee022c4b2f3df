/*
 * Registers the three email controllers and their view-model managers with the container. Each
 * controller property builds its controller through Container.CreateInstance on first read and
 * caches it, unless a value was already set by injection or through the setter. Load registers a
 * new ViewModelManager for each view-model type just before the matching controller. Reading the
 * controller properties there creates any controller that is still missing.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

namespace TaldeTec
{
    public class EmailLoaderBase : SystemLoader
    {
        
        private EmailController _EmailController;
        
        private EmailItemController _EmailItemController;
        
        private EmailAwardController _EmailAwardController;

        [Inject]
        public virtual EmailController EmailController
        {
            get
            {
                // The first read builds the controller and later reads return the same one. The
                // as-cast gives null if CreateInstance returns some other type.
                if ((_EmailController == null))
                {
                    _EmailController = (this.Container.CreateInstance(typeof(EmailController), null) as EmailController);
                }
                return _EmailController;
            }
            set
            {
                _EmailController = value;
            }
        }

        [Inject]
        public virtual EmailItemController EmailItemController
        {
            get
            {
                if ((_EmailItemController == null))
                {
                    _EmailItemController = (this.Container.CreateInstance(typeof(EmailItemController), null) as EmailItemController);
                }
                return _EmailItemController;
            }
            set
            {
                _EmailItemController = value;
            }
        }

        [Inject]
        public virtual EmailAwardController EmailAwardController
        {
            get
            {
                if ((_EmailAwardController == null))
                {
                    _EmailAwardController = (this.Container.CreateInstance(typeof(EmailAwardController), null) as EmailAwardController);
                }
                return _EmailAwardController;
            }
            set
            {
                _EmailAwardController = value;
            }
        }

        public override void Load()
        {
            // Managers and controllers are registered in pairs: email, then item, then award.
            this.Container.RegisterViewModelManager<EmailViewModel>(new ViewModelManager<EmailViewModel>());
            this.Container.RegisterController<EmailController>(this.EmailController);
            this.Container.RegisterViewModelManager<EmailItemViewModel>(new ViewModelManager<EmailItemViewModel>());
            this.Container.RegisterController<EmailItemController>(this.EmailItemController);
            this.Container.RegisterViewModelManager<EmailAwardViewModel>(new ViewModelManager<EmailAwardViewModel>());
            this.Container.RegisterController<EmailAwardController>(this.EmailAwardController);
        }
    }
}
