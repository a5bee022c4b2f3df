/*
 * SystemLoader base with an empty Load override. PlaceQuestionLoader overrides Load and reaches
 * this empty body through base.Load.
 */
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.Events;
using TaldeTec;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
namespace TaldeTec
{
    public class PlaceQuestionLoaderBase : SystemLoader
    {
        public override void Load()
        {
        }
    }
}
