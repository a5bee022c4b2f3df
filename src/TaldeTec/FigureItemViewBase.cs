/*
 * Binds a list-item view to a FigureItemViewModel through uFrame MVVM. InitializeViewModel copies
 * six serialized starting values onto the model, and Bind links only Name to a Text component,
 * gated by _BindName. BackIcon, IsCheck, FigureId, ExploreId and IsObtain are seeded on the model
 * but not bound here. The FigureItem property casts ViewModelObject, so Bind needs a
 * FigureItemViewModel attached.
 */
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using System;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace TaldeTec
{
    /// <summary>
    /// View for the <see cref="FigureItemViewModel"/>
    /// </summary>
    public class FigureItemViewBase : ViewBase
    {
        [UFToggleGroup("Name")]
        [HideInInspector]
        public Boolean _BindName = true;
        
        
        /// <summary>
        /// The default identifier of the view model for this view.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
    
        /// <summary>
        /// The view model type of the <see cref="ViewBase.ViewModelObject">View Model</see>
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(FigureItemViewModel);
            }
        }
    
        /// <summary>
        /// Typed access to the model; null while none is attached, and InvalidCastException for any
        /// other model type.
        /// </summary>
        public FigureItemViewModel FigureItem
        {
            get
            {
                return (FigureItemViewModel)ViewModelObject;
            }
        }
        
        
        /// <summary>
        /// Text component that receives Name; the older lower-case name in FormerlySerializedAs
        /// keeps references that were saved under it.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_Nameinput")]
        [HideInInspector]
        [UFGroup("Name")]
        protected Text _NameInput;
        
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _Name;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _BackIcon;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public bool _IsCheck;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public int _FigureId;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public int _ExploreId;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public bool _IsObtain;
    
        /// <summary>
        /// Base initialization runs before the copy, so these six inspector values replace anything
        /// it set on the same properties; the cast throws for a model of another type.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = ((FigureItemViewModel)(model));
            viewModel.Name = this._Name;
            viewModel.BackIcon = this._BackIcon;
            viewModel.IsCheck = this._IsCheck;
            viewModel.FigureId = this._FigureId;
            viewModel.ExploreId = this._ExploreId;
            viewModel.IsObtain = this._IsObtain;
        }

        /// <summary>
        /// With _BindName cleared, Bind runs only the base binding, and the Text component keeps
        /// whatever it already showed.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if(_BindName)
                this.BindTextToProperty(_NameInput, FigureItem.NameProperty);
        }
    }
}
