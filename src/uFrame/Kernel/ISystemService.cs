/*
 * Service contract: an event aggregator plus the Setup, SetupAsync and Loaded hooks.
 */
using System.Collections;

namespace uFrame.Kernel
{
    public interface ISystemService
    {
        IEventAggregator EventAggregator { get; set; }
        void Setup();
        IEnumerator SetupAsync();
        void Loaded();
    }
}
