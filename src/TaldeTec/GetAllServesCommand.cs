/*
 * Empty command type sent through ServeGuiViewModel's GetAllServes signal, carrying only
 * base-command data such as Sender.
 */
namespace TaldeTec
{
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;

	public class GetAllServesCommand : ViewModelCommand {
	}
}
