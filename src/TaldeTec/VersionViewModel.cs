/*
 * Concrete version view model whose constructor only passes the event aggregator to
 * VersionViewModelBase.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;

namespace TaldeTec
{
    public class VersionViewModel : VersionViewModelBase
    {
        public VersionViewModel(IEventAggregator aggregator) : base(aggregator)
        {		
		}	
    }
}
