/*
 * Base for the share service; Setup only runs the uFrame system service setup, so the subclass can
 * extend it.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class ShareServiceBase : SystemServiceMonoBehavior
    {

        public override void Setup()
        {
	        base.Setup ();
        }

    }
}
