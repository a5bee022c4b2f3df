using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Attributes;
using uFrame.MVVM.Views;
using UniRx;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.Json;
using TaldeTec;
using uFrame.MVVM;

namespace TaldeTec
{
    /// <summary>
    /// Base view for the ExploreAR view model; the serialized fields seed the view model and the
    /// toggles decide which bindings Bind sets up.
    /// </summary>
    public class ExploreRoleViewBase : uFrame.MVVM.Views.ViewBase
    {
        
        /// <summary>
        /// Copied into the view model's ExploreCompleteData when the view initializes it.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public string _ExploreCompleteData;
        
        /// <summary>
        /// Copied into the view model's ExploreId when the view initializes it.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _ExploreId;
        
        /// <summary>
        /// Passed to BindProperty for ExploreId; the attribute keeps values saved under the old
        /// field name.
        /// </summary>
        [FormerlySerializedAsAttribute("_ExploreIdonlyWhenChanged")]
        [uFrame.MVVM.Attributes.UFGroup("ExploreId")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        protected bool _ExploreIdOnlyWhenChanged;
        
        /// <summary>
        /// When false, Bind skips the ExploreId binding, so ExploreIdChanged is never called.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("ExploreId")]
        [UnityEngine.HideInInspector()]
        public bool _BindExploreId = true;
        
        /// <summary>
        /// When false, Bind skips the IdChange binding, so IdChangeExecuted is never called.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("IdChange")]
        public bool _BindIdChange = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(ExploreARViewModel);
            }
        }
        
        /// <summary>
        /// Throws InvalidCastException if the bound view model is not an ExploreARViewModel.
        /// </summary>
        public ExploreARViewModel ExploreAR
        {
            get
            {
                return ((ExploreARViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Runs base initialization first, then overwrites ExploreCompleteData and ExploreId with
        /// the serialized values.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            ExploreARViewModel item = ((ExploreARViewModel)(model));
            item.ExploreCompleteData = _ExploreCompleteData;
            item.ExploreId = _ExploreId;
        }
        
        /// <summary>
        /// Base.Bind must run first so the view model is available before the property and command
        /// bindings are added.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if ((_BindExploreId == true))
            {
                this.BindProperty(ExploreAR.ExploreIdProperty, ExploreIdChanged, _ExploreIdOnlyWhenChanged);
            }
            if ((_BindIdChange == true))
            {
                this.BindCommandExecuted(ExploreAR.IdChange, IdChangeExecuted);
            }
        }

        /// <summary>
        /// Override this method to bind a method to the ExploreIdChanged event of the ExploreAR View Model.
        /// </summary>
        public virtual void ExploreIdChanged(string arg1)
        {
        }

        /// <summary>
        /// Override this method to bind a method to the IdChange command of the ExploreAR View Model.
        /// </summary>
        public virtual void IdChangeExecuted(IdChangeCommand command)
        {
        }

        /// <summary>
        /// Use this method to Execute the IdChange command on the ExploreAR from the view.
        /// </summary>
        public virtual void ExecuteIdChange()
        {
            // The Sender is always set to this view's view model, so handlers can read it from the
            // command.
            ExploreAR.IdChange.OnNext(new IdChangeCommand() {Sender = ExploreAR});
        }

        /// <summary>
        /// Use this method to Execute the IdChange command on the view model. (passing in the command)
        /// </summary>
        public virtual void ExecuteIdChange(IdChangeCommand command)
        {
            // Any Sender the caller already set is overwritten with this view's view model.
            command.Sender = ExploreAR;
            ExploreAR.IdChange.OnNext(command);
        }
    }
}
