using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Systems;
using UnityEngine;
using uFrame.IOC;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.IOC.EventBus;
using TaldeTec;

namespace TaldeTec
{
            public class CommonLoaderBase : SystemLoader
        {
        public override void Load()
        {

        }

        }
}
