using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;

namespace TaldeTec
{
    public class MapControlLoader : MapControlLoaderBase
    {
        public override void Load()
        {
            // Base registrations run first, so the controllers exist before the services are
            // added.
            base.Load();

            Container.RegisterService(new MapInfoService());
            Container.RegisterService(new PlaceService());
            Container.RegisterService(new PublicPlaceService());
        }

    }
}
