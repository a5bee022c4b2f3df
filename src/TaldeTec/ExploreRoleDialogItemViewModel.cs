/*
 * Describes one line of a role dialog: icon name, content text, role id, dialog id and explore id,
 * each held in a P created in Bind. ExploreARViewModel keeps these items in its
 * ExploreRoleDialogItem collection and writes them only on deep serialization. Read and Write move
 * all five values, with keys that match the P names. The type declares no commands of its own.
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
    public class ExploreRoleDialogItemViewModel : ExploreRoleDialogItemViewModelBase
    {
        public ExploreRoleDialogItemViewModel(IEventAggregator aggregator) : base(aggregator) {
        }
    }

    public class ExploreRoleDialogItemViewModelBase : ViewModel
    { 
        
        
        /// <summary>
        /// All five backing fields are null until Bind creates them.
        /// </summary>
        P<string> _IconNameProperty;
        
        P<string> _ContentProperty;
        
        P<int> _RoleIdProperty;
        
        P<int> _IdProperty;
        
        P<int> _ExploreIdProperty;
        
        
        public ExploreRoleDialogItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<string> IconNameProperty {
            get {
                return _IconNameProperty;
            }
            set {
                _IconNameProperty = value;
            }
        }
        
        public virtual P<string> ContentProperty {
            get {
                return _ContentProperty;
            }
            set {
                _ContentProperty = value;
            }
        }
        
        public virtual P<int> RoleIdProperty {
            get {
                return _RoleIdProperty;
            }
            set {
                _RoleIdProperty = value;
            }
        }
        
        /// <summary>
        /// DialogID
        /// </summary>
        public virtual P<int> IdProperty {
            get {
                return _IdProperty;
            }
            set {
                _IdProperty = value;
            }
        }
        
        public virtual P<int> ExploreIdProperty {
            get {
                return _ExploreIdProperty;
            }
            set {
                _ExploreIdProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through IconNameProperty, so Bind must have run before this is read or set.
        /// </summary>
        public virtual string IconName {
            get {
                return IconNameProperty.Value;
            }
            set {
                IconNameProperty.Value = value;
            }
        }
        
        public virtual string Content {
            get {
                return ContentProperty.Value;
            }
            set {
                ContentProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The int accessors return the P value directly; Read fills them with DeserializeInt.
        /// </summary>
        public virtual int RoleId {
            get {
                return RoleIdProperty.Value;
            }
            set {
                RoleIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// DialogID
        /// </summary>
        public virtual int Id {
            get {
                return IdProperty.Value;
            }
            set {
                IdProperty.Value = value;
            }
        }
        
        public virtual int ExploreId {
            get {
                return ExploreIdProperty.Value;
            }
            set {
                ExploreIdProperty.Value = value;
            }
        }
        /// <summary>
        /// Performs the view model bindings.
        /// </summary>
        public override void Bind()
        {
                
            base.Bind();
            // The names given here equal the serializer keys used in Read and Write.
            this._IconNameProperty = new P<string>(this, "IconName");
            this._ContentProperty = new P<string>(this, "Content");
            this._RoleIdProperty = new P<int>(this, "RoleId");
            this._IdProperty = new P<int>(this, "Id");
            this._ExploreIdProperty = new P<int>(this, "ExploreId");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Reads the values in the same order Write emits them, using the same keys.
            this.IconName = stream.DeserializeString("IconName");
            this.Content = stream.DeserializeString("Content");
            this.RoleId = stream.DeserializeInt("RoleId");
            this.Id = stream.DeserializeInt("Id");
            this.ExploreId = stream.DeserializeInt("ExploreId");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            // String fields use SerializeString and ids use SerializeInt, matching the Deserialize
            // calls in Read.
            stream.SerializeString("IconName", this.IconName);
            stream.SerializeString("Content", this.Content);
            stream.SerializeInt("RoleId", this.RoleId);
            stream.SerializeInt("Id", this.Id);
            stream.SerializeInt("ExploreId", this.ExploreId);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            // No commands are added beyond those of the base class.
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // All five members register with every flag false.
            list.Add(new ViewModelPropertyInfo(_IconNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ContentProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RoleIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
        }
    }
}
