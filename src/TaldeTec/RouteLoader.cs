/*
 * Extends the base loader by registering a new RouteService and RouteCommentService instance in
 * the container.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace TaldeTec
{
    public class RouteLoader : RouteLoaderBase
    {
        public override void Load()
        {
            // The base registrations run before the two services are added.
            base.Load();

            Container.RegisterService(new RouteService());
            Container.RegisterService(new RouteCommentService());
        }
    }
}
