/*
 * Provides a system loader whose Load registers nothing.
 */
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine;
using uFrame.IOC;
using uFrame.Json;
using uFrame.MVVM;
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
