/*
 * Runs the base loading step, then registers a new CollectExchangeService instance with the
 * container.
 */
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    public class CollectExchangeLoader : CollectExchangeLoaderBase
    {
        public override void Load()
        {
            base.Load();
            this.Container.RegisterService(new CollectExchangeService());
        }
    }
}
