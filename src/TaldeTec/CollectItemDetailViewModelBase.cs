/*
 * Holds the bindable state for one collected entry's detail view: item id, name, intro and icon,
 * material id, name and intro, an explore name, and an IsItem flag. Bind creates one P<T> field
 * for each value. The plain properties read and write each field's Value. Read and Write move
 * eight of the nine values through a serializer stream under fixed string keys, and FillProperties
 * lists all nine fields. Bind must run before the other members touch the fields.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using System.Collections.Generic;
    using uFrame.MVVM;
    using UnityEngine;
    
    
    /// <summary>
    /// Each value has three layers: a private P&lt;T&gt; field, a virtual accessor that returns or
    /// replaces that field, and a virtual plain property that goes through the field's Value. A
    /// subclass can override any of these layers.
    /// </summary>
    public class CollectItemDetailViewModelBase : ViewModel {
        
        /// <summary>
        /// All nine fields stay unassigned until Bind runs, so the plain properties and
        /// FillProperties depend on Bind being called first.
        /// </summary>
        private P<bool> _IsItemProperty;
        
        private P<int> _ItemIdProperty;
        
        private P<Texture2D> _ItemIconProperty;
        
        private P<string> _ItemIntroProperty;
        
        private P<string> _ItemNameProperty;
        
        private P<int> _MaterialIdProperty;
        
        private P<string> _MaterialNameProperty;
        
        private P<string> _MaterialIntroProperty;
        
        private P<string> _ExploreNameProperty;
        
        public CollectItemDetailViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Assigning here replaces the whole field, so later IsItem reads and writes, and Read and
        /// Write, use the new object. An object already added to a list by FillProperties is not
        /// updated by this setter.
        /// </summary>
        public virtual P<bool> IsItemProperty {
            get {
                return this._IsItemProperty;
            }
            set {
                this._IsItemProperty = value;
            }
        }
        
        public virtual P<int> ItemIdProperty {
            get {
                return this._ItemIdProperty;
            }
            set {
                this._ItemIdProperty = value;
            }
        }
        
        public virtual P<Texture2D> ItemIconProperty {
            get {
                return this._ItemIconProperty;
            }
            set {
                this._ItemIconProperty = value;
            }
        }
        
        public virtual P<string> ItemIntroProperty {
            get {
                return this._ItemIntroProperty;
            }
            set {
                this._ItemIntroProperty = value;
            }
        }
        
        public virtual P<string> ItemNameProperty {
            get {
                return this._ItemNameProperty;
            }
            set {
                this._ItemNameProperty = value;
            }
        }
        
        public virtual P<int> MaterialIdProperty {
            get {
                return this._MaterialIdProperty;
            }
            set {
                this._MaterialIdProperty = value;
            }
        }
        
        public virtual P<string> MaterialNameProperty {
            get {
                return this._MaterialNameProperty;
            }
            set {
                this._MaterialNameProperty = value;
            }
        }
        
        public virtual P<string> MaterialIntroProperty {
            get {
                return this._MaterialIntroProperty;
            }
            set {
                this._MaterialIntroProperty = value;
            }
        }
        
        public virtual P<string> ExploreNameProperty {
            get {
                return this._ExploreNameProperty;
            }
            set {
                this._ExploreNameProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through IsItemProperty rather than the field, so an override of the accessor is
        /// respected. Like the other plain properties, it relies on Bind having created the field.
        /// </summary>
        public virtual bool IsItem {
            get {
                return this.IsItemProperty.Value;
            }
            set {
                this.IsItemProperty.Value = value;
            }
        }
        
        public virtual int ItemId {
            get {
                return this.ItemIdProperty.Value;
            }
            set {
                this.ItemIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The only value without a key in Read and Write, so it is neither saved nor restored.
        /// </summary>
        public virtual Texture2D ItemIcon {
            get {
                return this.ItemIconProperty.Value;
            }
            set {
                this.ItemIconProperty.Value = value;
            }
        }
        
        public virtual string ItemIntro {
            get {
                return this.ItemIntroProperty.Value;
            }
            set {
                this.ItemIntroProperty.Value = value;
            }
        }
        
        public virtual string ItemName {
            get {
                return this.ItemNameProperty.Value;
            }
            set {
                this.ItemNameProperty.Value = value;
            }
        }
        
        public virtual int MaterialId {
            get {
                return this.MaterialIdProperty.Value;
            }
            set {
                this.MaterialIdProperty.Value = value;
            }
        }
        
        public virtual string MaterialName {
            get {
                return this.MaterialNameProperty.Value;
            }
            set {
                this.MaterialNameProperty.Value = value;
            }
        }
        
        public virtual string MaterialIntro {
            get {
                return this.MaterialIntroProperty.Value;
            }
            set {
                this.MaterialIntroProperty.Value = value;
            }
        }
        
        public virtual string ExploreName {
            get {
                return this.ExploreNameProperty.Value;
            }
            set {
                this.ExploreNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Creates all nine fields after base.Bind(). Each field gets this view model as owner and
        /// a name equal to its plain property's name. For example, "ItemId" for ItemId, which is
        /// also the key Read and Write use. Calling Bind again points every field at a new object,
        /// leaving values held by the old ones behind.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._IsItemProperty = new P<bool>(this, "IsItem");
            this._ItemIdProperty = new P<int>(this, "ItemId");
            this._ItemIconProperty = new P<Texture2D>(this, "ItemIcon");
            this._ItemIntroProperty = new P<string>(this, "ItemIntro");
            this._ItemNameProperty = new P<string>(this, "ItemName");
            this._MaterialIdProperty = new P<int>(this, "MaterialId");
            this._MaterialNameProperty = new P<string>(this, "MaterialName");
            this._MaterialIntroProperty = new P<string>(this, "MaterialIntro");
            this._ExploreNameProperty = new P<string>(this, "ExploreName");
        }
        
        /// <summary>
        /// Restores eight values in a fixed order through the plain setters, so Bind must already
        /// have run. ItemIcon has no key here and keeps its current value. Each key must match the
        /// one Write used: the int stored under "MaterialId" comes back into MaterialId.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.IsItem = stream.DeserializeBool("IsItem");
            this.ItemId = stream.DeserializeInt("ItemId");
            this.ItemIntro = stream.DeserializeString("ItemIntro");
            this.ItemName = stream.DeserializeString("ItemName");
            this.MaterialId = stream.DeserializeInt("MaterialId");
            this.MaterialName = stream.DeserializeString("MaterialName");
            this.MaterialIntro = stream.DeserializeString("MaterialIntro");
            this.ExploreName = stream.DeserializeString("ExploreName");
        }
        
        /// <summary>
        /// Writes the same eight values under the keys Read expects. Renaming a key on only one
        /// side leaves Read asking for a key that was never written.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("IsItem", this.IsItem);
            stream.SerializeInt("ItemId", this.ItemId);
            stream.SerializeString("ItemIntro", this.ItemIntro);
            stream.SerializeString("ItemName", this.ItemName);
            stream.SerializeInt("MaterialId", this.MaterialId);
            stream.SerializeString("MaterialName", this.MaterialName);
            stream.SerializeString("MaterialIntro", this.MaterialIntro);
            stream.SerializeString("ExploreName", this.ExploreName);
        }
        
        /// <summary>
        /// Adds no commands beyond those the base supplies.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers all nine fields, including ItemIcon, each with the same four false flags. It
        /// reads the fields as they are when called, so calling it before Bind adds unassigned
        /// fields.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._IsItemProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ItemIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ItemIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ItemIntroProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ItemNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MaterialIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MaterialNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MaterialIntroProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ExploreNameProperty, false, false, false, false));
        }
    }
}
