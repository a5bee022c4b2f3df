/*
 * View component that emits GetAllServes on the serve GUI model bound to its view; both overloads
 * set Sender to that model first, the second on a caller-supplied command.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.Bindings;

    public class ServeObjBase : ViewComponent
    {
		public virtual ServeGuiViewModel ServeGui
		{
			get
			{
				return View.ViewModelObject as ServeGuiViewModel;
			}
		}
		public virtual void ExecuteGetAllServes()
		{
		  
		    ServeGui.GetAllServes.OnNext(new GetAllServesCommand() {Sender = ServeGui});
			
		}

        public virtual void ExecuteGetAllServes(GetAllServesCommand command)
        {
            command.Sender = ServeGui;
            ServeGui.GetAllServes.OnNext(command);
        }
	}

}
