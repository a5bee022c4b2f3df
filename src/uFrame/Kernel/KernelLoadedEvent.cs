/*
 * Event struct holding the kernel, tagged with a uFrame event display name.
 */
using uFrame.Attributes;

namespace uFrame.Kernel
{
    [uFrameEvent("Kernel Loaded")]
    public struct KernelLoadedEvent
    {
        public uFrameKernel Kernel;
    }
}
