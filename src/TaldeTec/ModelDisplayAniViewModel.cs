/*
 * An empty view model with no properties or commands; it only passes the event aggregator to its
 * base.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// 模型动画列表中的一项
    /// </summary>
    public class ModelDisplayAniViewModel : ViewModel
    {
        public ModelDisplayAniViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
