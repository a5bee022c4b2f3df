/*
 * System loader contract: it loads synchronously or as an enumerator, and is given a container and
 * an event aggregator.
 */
using System.Collections;
using uFrame.IOC;

namespace uFrame.Kernel
{
    public interface ISystemLoader
    {
        void Load();
        IEnumerator LoadAsync();
        IUFrameContainer Container { get; set; }
        IEventAggregator EventAggregator { get; set; }
    }
}
