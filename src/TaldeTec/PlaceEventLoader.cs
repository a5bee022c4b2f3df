/*
 * Extends the base loader: after the base registrations, it registers a new ExploreEventService in
 * the container.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using TaldeTec;

namespace TaldeTec
{
    public class PlaceEventLoader : PlaceEventLoaderBase
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new ExploreEventService());

        }
    }
}
