/*
 * Progress event; ResourceService publishes it with Value 0 before asset bundle initialization and
 * with Value 1 after, and no values in between.
 */
using uFrame.Attributes;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;



namespace TaldeTec
{
    public class InitAssetBundlesProgressChangeEvent : InitAssetBundlesProgressChangeEventBase
    {
        public InitAssetBundlesProgressChangeEvent()
        {
        }

        #region Constructors

        #endregion
    }
}
