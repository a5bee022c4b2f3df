/*
 * Subclass of the theme loader; Load only runs the base registrations of both managers and
 * controllers.
 */
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Attributes;



namespace TaldeTec
{
    public class ThemeLoader : ThemeLoaderBase
    {
        
        public override void Load()
        {
			base.Load();
        }
    }
}
