/*
 * Runs the base registrations of serve managers and controllers first, then adds a new
 * ServeService to the container.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    public class ServesLoader : ServesLoaderBase
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new ServeService());
            
        }

    }
}
