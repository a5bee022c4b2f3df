/*
 * Registers an AwardService with the container once the base loader has finished loading.
 */
using Debug = UnityEngine.Debug;
using TaldeTec;
using uFrame.Kernel;

namespace TaldeTec
{
    public class AwardLoader : AwardLoaderBase
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new AwardService());
        }
    }
}
