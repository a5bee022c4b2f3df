/*
 * Empty subclass; all Refresh command behaviour comes from PlaceItemObjBase.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;


namespace TaldeTec
{
    public class PlaceItemObj : PlaceItemObjBase
    {
    }
}
