/*
 * Base view for an ExchangeItemViewModel. InitializeViewModel copies five hidden serialized fields
 * into a new model. Bind checks each toggle left on: it routes IconName and IsExchange changes to
 * virtual hooks and binds the name text directly to NameProperty. Type and Id are only seeded and
 * never bound. The hooks are empty, so subclasses decide what a change does.
 */
namespace TaldeTec
{
    using System;
    using System.Runtime.CompilerServices;
    using UnityEngine;
    using UnityEngine.Serialization;
    using UnityEngine.UI;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.ViewModels;

    public class ExchangeItemViewBase : ViewBase
    {
        /// <summary>
        /// Each toggle defaults to true, so its binding in Bind runs unless it is turned off in the
        /// inspector.
        /// </summary>
        [UFToggleGroup("IconName"), HideInInspector]
        public bool _BindIconName = true;
        [HideInInspector, UFToggleGroup("Name")]
        public bool _BindName = true;
        [UFToggleGroup("IsExchange"), HideInInspector]
        public bool _BindIsExchange = true;

        public override string DefaultIdentifier =>
            base.DefaultIdentifier;

        /// <summary>
        /// This is a direct cast, so it throws if ViewModelObject holds another model type.
        /// </summary>
        public ExchangeItemViewModel ExchangeItem =>
            (ExchangeItemViewModel) base.ViewModelObject;

        [HideInInspector, SerializeField, UFGroup("View Model Properties")]
        public string _IconName;
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public bool _IsExchange;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public string _Name;
        [UFGroup("View Model Properties"), HideInInspector, SerializeField]
        public int _Type;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public int _Id;
        /// <summary>
        /// Forwarded as onlyWhenChanged for the icon binding. Data saved under
        /// _IconNameonlyWhenChanged still loads into this field.
        /// </summary>
        [HideInInspector, SerializeField, UFGroup("IconName"), FormerlySerializedAs("_IconNameonlyWhenChanged")]
        protected bool _IconNameOnlyWhenChanged;
        [HideInInspector, FormerlySerializedAs("_Nameinput"), UFGroup("Name"), SerializeField]
        protected Text _NameInput;
        [UFGroup("IsExchange"), FormerlySerializedAs("_IsExchangeonlyWhenChanged"), SerializeField, HideInInspector]
        protected bool _IsExchangeOnlyWhenChanged;

        public override Type ViewModelType =>
            typeof(ExchangeItemViewModel);

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            ExchangeItemViewModel local1 = (ExchangeItemViewModel) model;
            local1.IconName = this._IconName;
            local1.IsExchange = this._IsExchange;
            local1.Name = this._Name;
            local1.Type = this._Type;
            local1.Id = this._Id;
        }

        /// <summary>
        /// Every enabled binding dereferences ExchangeItem, so a model must be assigned before
        /// Bind.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindIconName)
            {
                this.BindProperty<string>(this.ExchangeItem.IconNameProperty, new Action<string>(this.IconNameChanged), this._IconNameOnlyWhenChanged);
            }
            if (this._BindName)
            {
                this.BindTextToProperty(this._NameInput, this.ExchangeItem.NameProperty);
            }
            if (this._BindIsExchange)
            {
                this.BindProperty<bool>(this.ExchangeItem.IsExchangeProperty, new Action<bool>(this.IsExchangeChanged), this._IsExchangeOnlyWhenChanged);
            }
        }

        public virtual void IconNameChanged(string arg1)
        {
        }

        public virtual void IsExchangeChanged(bool arg1)
        {
        }
    }
}
