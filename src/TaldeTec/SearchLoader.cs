/*
 * Supplies the search system loader; Load only calls the base Load, so all registration happens in
 * SearchLoaderBase.
 */
using UnityEngine;
using UnityEngine.Events;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using TaldeTec;
using TaldeTec.ViewModels;

namespace TaldeTec
{
    public class SearchLoader : SearchLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }



    }
}
