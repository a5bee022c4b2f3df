/*
 * Three system services whose Setup only calls the base SystemServiceMonoBehavior setup and adds
 * no work of its own.
 */
namespace TaldeTec
{
    using UnityEngine;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.IOC;

    public class ResourceServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            base.Setup();
        }
    }

    public class AssetCacheServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            base.Setup();
        }
    }

    public class InitServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            base.Setup();
        }
    }
}
