/*
 * Runs the base registrations first, then adds a FigureService to the container.
 */
using uFrame.Kernel;

namespace TaldeTec
{

    public class FigureLoader : FigureLoaderBase
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new FigureService());
        }
    }
}
