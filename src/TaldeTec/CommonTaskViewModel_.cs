using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
namespace TaldeTec
{
	/// <summary>
	/// 
	/// 
	/// This class has just been generated and is made to be overriden with your own methods and properties.
	/// 
	/// </summary>
    public partial class CommonTaskViewModel : CommonTaskViewModelBase
	{
		
        /// <summary>
        /// Constructor for implemented view models. constructor does not need to be defined in partial class
        /// </summary>
        /// <param name="aggregator"></param>
        public CommonTaskViewModel(IEventAggregator aggregator)
            : base( aggregator)
        {
        }
	}
}
