/*
 * Thin subclass of the ExploreInfo view base whose two overrides only call through, so setup and
 * binding behave exactly as the base class defines.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using uFrame;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using UniRx;

namespace TaldeTec
{
    public class ExploreInfoView : ExploreInfoViewBase
    {
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        #region bind

        public override void Bind()
        {
            base.Bind();
        }

        #endregion
    }
}
