/*
 * Base view for one collect entry, typed to CollectItemViewModel. Hidden serialized fields hold
 * starting values, and InitializeViewModel copies them into a new model. Bind adds nothing beyond
 * the base binding.
 */
namespace TaldeTec
{
    using System;
    using System.Runtime.CompilerServices;
    using UnityEngine;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.ViewModels;

    public class CollectItemViewBase : ViewBase
    {
        public override string DefaultIdentifier =>
            base.DefaultIdentifier;

        /// <summary>
        /// This is a direct cast, so it throws InvalidCastException if a model of another type was
        /// assigned.
        /// </summary>
        public CollectItemViewModel CollectItem =>
            (CollectItemViewModel) base.ViewModelObject;

        [UFGroup("View Model Properties"), HideInInspector, SerializeField]
        public int _CollectExchangeId;
        [HideInInspector, UFGroup("View Model Properties"), SerializeField]
        public ViewBase _ExchangeItem;
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public int _MaterialType;
        [HideInInspector, SerializeField, UFGroup("View Model Properties")]
        public int _CollectState;

        public override Type ViewModelType =>
            typeof(CollectItemViewModel);

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            CollectItemViewModel local1 = (CollectItemViewModel) model;
            local1.CollectExchangeId = this._CollectExchangeId;
            // A null reference leaves ExchangeItem null. Otherwise the view service supplies the
            // linked view's model, and the as-cast yields null if that model is not an
            // ExchangeItemViewModel.
            local1.ExchangeItem = (this._ExchangeItem == null) ? null : (ViewService.FetchViewModel(this._ExchangeItem) as ExchangeItemViewModel);
            local1.MaterialType = this._MaterialType;
            local1.CollectState = this._CollectState;
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
