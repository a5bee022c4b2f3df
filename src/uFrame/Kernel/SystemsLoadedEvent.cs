/*
 * Event struct carrying the kernel; unlike KernelLoadedEvent, it has no uFrameEvent tag.
 */
namespace uFrame.Kernel
{
    public struct SystemsLoadedEvent
    {
        public uFrameKernel Kernel;
    }
}
