/*
 * System loader whose Load only calls the base implementation, which is empty, so Load has no
 * effect.
 */
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.Events;
using TaldeTec;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
namespace TaldeTec
{
    public class PlaceQuestionLoader : PlaceQuestionLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
