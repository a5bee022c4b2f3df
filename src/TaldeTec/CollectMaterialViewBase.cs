/*
 * Base view that binds a CollectMaterialViewModel to the UI. InitializeViewModel fills a new model
 * from hidden serialized fields. Bind then checks each toggle: it ties the count text to
 * NumProperty, and it routes IsGot and IconName changes to virtual hooks. The hooks are empty
 * here, so a bound change does nothing until a subclass overrides them.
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

    public class CollectMaterialViewBase : ViewBase
    {
        /// <summary>
        /// These toggles default to true, so every binding in Bind is active unless it is switched
        /// off in the inspector.
        /// </summary>
        [UFToggleGroup("Num"), HideInInspector]
        public bool _BindNum = true;
        [UFToggleGroup("IsGot"), HideInInspector]
        public bool _BindIsGot = true;
        [UFToggleGroup("IconName"), HideInInspector]
        public bool _BindIconName = true;

        public override string DefaultIdentifier =>
            base.DefaultIdentifier;

        /// <summary>
        /// This is a direct cast of ViewModelObject; a model of another type throws here.
        /// </summary>
        public CollectMaterialViewModel CollectMaterial =>
            (CollectMaterialViewModel) base.ViewModelObject;

        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public int _Id;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public string _IconName;
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public string _Num;
        [UFGroup("View Model Properties"), HideInInspector, SerializeField]
        public bool _IsGot;
        [HideInInspector, SerializeField, UFGroup("View Model Properties")]
        public int _ExploreId;
        /// <summary>
        /// Values serialized under the name _Numinput still load into this field.
        /// </summary>
        [HideInInspector, SerializeField, FormerlySerializedAs("_Numinput"), UFGroup("Num")]
        protected Text _NumInput;
        /// <summary>
        /// Passed as the onlyWhenChanged argument of the IsGot binding.
        /// </summary>
        [FormerlySerializedAs("_IsGotonlyWhenChanged"), SerializeField, UFGroup("IsGot"), HideInInspector]
        protected bool _IsGotOnlyWhenChanged;
        [FormerlySerializedAs("_IconNameonlyWhenChanged"), UFGroup("IconName"), SerializeField, HideInInspector]
        protected bool _IconNameOnlyWhenChanged;

        public override Type ViewModelType =>
            typeof(CollectMaterialViewModel);

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            CollectMaterialViewModel local1 = (CollectMaterialViewModel) model;
            local1.Id = this._Id;
            local1.IconName = this._IconName;
            local1.Num = this._Num;
            local1.IsGot = this._IsGot;
            local1.ExploreId = this._ExploreId;
        }

        /// <summary>
        /// Every enabled binding reads CollectMaterial, so a model of this type must be assigned
        /// before Bind runs.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindNum)
            {
                this.BindTextToProperty(this._NumInput, this.CollectMaterial.NumProperty);
            }
            if (this._BindIsGot)
            {
                this.BindProperty<bool>(this.CollectMaterial.IsGotProperty, new Action<bool>(this.IsGotChanged), this._IsGotOnlyWhenChanged);
            }
            if (this._BindIconName)
            {
                this.BindProperty<string>(this.CollectMaterial.IconNameProperty, new Action<string>(this.IconNameChanged), this._IconNameOnlyWhenChanged);
            }
        }

        public virtual void IsGotChanged(bool arg1)
        {
        }

        public virtual void IconNameChanged(string arg1)
        {
        }
    }
}
