/*
 * Event with no data, published by ResourceService once asset bundle initialization ends;
 * ResourceService sets its ready flag when it arrives.
 */
using uFrame.Attributes;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;



namespace TaldeTec
{
    public class InitAssetBundlesFinished : InitAssetBundlesFinishedBase
    {
        public InitAssetBundlesFinished()
        {
        }

        #region Constructors

        #endregion
    }
}
