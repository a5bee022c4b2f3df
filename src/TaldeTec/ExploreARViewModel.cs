/*
 * Holds the explore AR screen state: two string properties, two child view model collections and
 * one IdChange command signal, all created in Bind. The typed accessors read and write through
 * those P objects, so Bind must run before they are used. Read and Write persist both strings on
 * every call, but the collections only when the stream has DeepSerialize set, and they use the
 * same keys in both directions. FillCommands and FillProperties list these members for uFrame.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using System.Collections.Generic;
using TaldeTec;

namespace TaldeTec
{
    /// <summary>
    /// Adds nothing to the base; the constructor only forwards the event aggregator.
    /// </summary>
    public class ExploreARViewModel : ExploreARViewModelBase
    {
        public ExploreARViewModel(IEventAggregator aggregator) : base(aggregator) {
        }
    }

    public class ExploreARViewModelBase : ViewModel
    { 
        
        
        /// <summary>
        /// These backing fields stay null until Bind assigns them.
        /// </summary>
        P<string> _ExploreCompleteDataProperty;
        
        P<string> _ExploreIdProperty;
        
        ModelCollection<ExploreRoleItemViewModel> _ExploreRoleItem;
        
        ModelCollection<ExploreRoleDialogItemViewModel> _ExploreRoleDialogItem;
        
        
        public ExploreARViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Explore值, 程序内使用
        /// </summary>
        public virtual P<string> ExploreCompleteDataProperty {
            get {
                return _ExploreCompleteDataProperty;
            }
            set {
                _ExploreCompleteDataProperty = value;
            }
        }
        
        /// <summary>
        /// Explore值ID
        /// </summary>
        public virtual P<string> ExploreIdProperty {
            get {
                return _ExploreIdProperty;
            }
            set {
                _ExploreIdProperty = value;
            }
        }
        
        /// <summary>
        /// Explore值
        /// </summary>
        public virtual string ExploreCompleteData {
            // Unwraps the P value, so this throws a null reference error if Bind has not run yet.
            get {
                return ExploreCompleteDataProperty.Value;
            }
            set {
                ExploreCompleteDataProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Explore值ID
        /// </summary>
        public virtual string ExploreId {
            get {
                return ExploreIdProperty.Value;
            }
            set {
                ExploreIdProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<ExploreRoleItemViewModel> ExploreRoleItem {
            get {
                return _ExploreRoleItem;
            }
            set {
                _ExploreRoleItem = value;
            }
        }
        
        public virtual ModelCollection<ExploreRoleDialogItemViewModel> ExploreRoleDialogItem {
            get {
                return _ExploreRoleDialogItem;
            }
            set {
                _ExploreRoleDialogItem = value;
            }
        }
        /// <summary>
        /// Bind assigns a new signal here, replacing any value set earlier.
        /// </summary>
        public virtual Signal<IdChangeCommand> IdChange { get; set; }
        /// <summary>
        /// Performs the view model bindings.
        /// </summary>
        public override void Bind()
        {
                
            base.Bind();
            // Each name passed here is the same text as the key used for that member in Read and
            // Write.
            this.IdChange = new Signal<IdChangeCommand>(this);
            this._ExploreCompleteDataProperty = new P<string>(this, "ExploreCompleteData");
            this._ExploreIdProperty = new P<string>(this, "ExploreId");
            this._ExploreRoleItem = new ModelCollection<ExploreRoleItemViewModel>(this, "ExploreRoleItem");
            this._ExploreRoleDialogItem = new ModelCollection<ExploreRoleDialogItemViewModel>(this, "ExploreRoleDialogItem");
        }
        
        #region Command Invokers
        /// <summary>
        /// Invokes the Id Channge command
        /// </summary>
        public virtual void ExecuteIdChange()
        {
            // Every call emits a fresh, empty IdChangeCommand; the command carries no data.
            this.IdChange.OnNext(new IdChangeCommand());
        }
        
        #endregion 
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.ExploreCompleteData = stream.DeserializeString("ExploreCompleteData");
            this.ExploreId = stream.DeserializeString("ExploreId");
            // Without DeepSerialize the collections are left as they are, and only the two strings
            // are read.
            if ((stream.DeepSerialize == true)) {
                // Clearing first makes reading replace the items rather than append to them, so a
                // repeated Read does not duplicate entries.
                this.ExploreRoleItem.Clear();
                this.ExploreRoleItem.AddRange(stream.DeserializeObjectArray<ExploreRoleItemViewModel>("ExploreRoleItem"));
            }
            if ((stream.DeepSerialize == true)) {
                this.ExploreRoleDialogItem.Clear();
                this.ExploreRoleDialogItem.AddRange(stream.DeserializeObjectArray<ExploreRoleDialogItemViewModel>("ExploreRoleDialogItem"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            // Keys and order match Read, so a written stream reads back into the same members.
            stream.SerializeString("ExploreCompleteData", this.ExploreCompleteData);
            stream.SerializeString("ExploreId", this.ExploreId);
            if ((stream.DeepSerialize == true)) {
                stream.SerializeArray("ExploreRoleItem", this.ExploreRoleItem);
            }
            if ((stream.DeepSerialize == true)) {
                stream.SerializeArray("ExploreRoleDialogItem", this.ExploreRoleDialogItem);
            }
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType void marks IdChange as a command that takes no argument.
            list.Add(new ViewModelCommandInfo("IdChange", this.IdChange) {ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_ExploreCompleteDataProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
            // The collections are registered with the first two flags set, unlike the scalar
            // strings above.
            list.Add(new ViewModelPropertyInfo(_ExploreRoleItem, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_ExploreRoleDialogItem, true, true, false, false));
        }
    }
}
