/*
 * Holds the data for a collect-and-exchange screen as three uFrame view models.
 * CollectItemViewModelBase keeps an id, a material type, a state, one nested ExchangeItemViewModel
 * and a collection of CollectMaterialViewModel entries, while the other two base classes hold flat
 * per-material and per-exchange-item values. Each class follows the same sequence: Bind creates a
 * named wrapper for every value, the plain accessors read and write through those wrappers, Read
 * and Write move the values through an ISerializerStream under the same string keys, and
 * FillProperties lists the wrappers with their flags. Nested view models are serialized only when
 * the stream's DeepSerialize is set, and the two concrete subclasses only pass the event
 * aggregator to their bases.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UniRx;
using ViewModel = uFrame.MVVM.ViewModels.ViewModel;


namespace TaldeTec {
    /// <summary>
    /// Its nested ExchangeItem and Materials hold other view models, so they take part in
    /// serialization only on deep streams, while the three int values are always written and read.
    /// </summary>
    public class CollectItemViewModelBase : ViewModel {
        /// <summary>
        /// Backing wrappers stay unassigned until Bind creates them, and the string name given to
        /// each there matches the key used for it in Read and Write.
        /// </summary>
        private P<int> _CollectExchangeIdProperty;
        private P<ExchangeItemViewModel> _ExchangeItemProperty;
        private P<int> _MaterialTypeProperty;
        private P<int> _CollectStateProperty;
        /// <summary>
        /// Read keeps this collection object but clears its items before refilling them, so code
        /// holding the collection sees the new items while its old items are dropped.
        /// </summary>
        private ModelCollection<CollectMaterialViewModel> _Materials;
        
        public CollectItemViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }
        
        /// <summary>
        /// Setting a wrapper here changes the object that the value accessors below use, and a
        /// later Bind call replaces it again with a new one.
        /// </summary>
        public virtual P<int> CollectExchangeIdProperty {
            get {
                return _CollectExchangeIdProperty;
            }
            set
            {
                _CollectExchangeIdProperty = value;
            }
        }
        
        public virtual P<ExchangeItemViewModel> ExchangeItemProperty {
            get {
                return _ExchangeItemProperty;
            }
            set
            {
                _ExchangeItemProperty = value;
            }
        }
        
        public virtual P<int> MaterialTypeProperty {
            get {
                return _MaterialTypeProperty;
            }
            set
            {
                _MaterialTypeProperty = value;
            }
        }
        
        public virtual P<int> CollectStateProperty {
            get {
                return _CollectStateProperty;
            }
            set
            {
                _CollectStateProperty = value;
            }
        }
        
        /// <summary>
        /// Value accessors go through the wrapper fields, so they depend on Bind having run first,
        /// and each set goes through the wrapper's Value setter rather than touching a field.
        /// </summary>
        public virtual int CollectExchangeId {
            get {
                return CollectExchangeIdProperty.Value;
            }
            set
            {
                CollectExchangeIdProperty.Value = value;
            }
        }
        
        public virtual ExchangeItemViewModel ExchangeItem {
            get {
                return ExchangeItemProperty.Value;
            }
            set
            {
                ExchangeItemProperty.Value = value;
            }
        }
        
        public virtual int MaterialType {
            get {
                return MaterialTypeProperty.Value;
            }
            set
            {
                MaterialTypeProperty.Value = value;
            }
        }
        
        public virtual int CollectState {
            get {
                return CollectStateProperty.Value;
            }
            set
            {
                CollectStateProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Unlike the scalar values, Materials hands out the collection itself, so callers add and
        /// remove items on the same object that Read refills.
        /// </summary>
        public virtual ModelCollection<CollectMaterialViewModel> Materials {
            get {
                return _Materials;
            }
            set
            {
                _Materials = value;
            }
        }

        /// <summary>
        /// Calls base.Bind first, then creates one wrapper per value and the Materials collection,
        /// each named with its serialization key. Calling Bind again replaces every wrapper object
        /// with a new one.
        /// </summary>
        public override void Bind() {
            base.Bind();
            _CollectExchangeIdProperty = new P<int>(this, "CollectExchangeId");
            _ExchangeItemProperty = new P<ExchangeItemViewModel>(this, "ExchangeItem");
            _MaterialTypeProperty = new P<int>(this, "MaterialType");
            _CollectStateProperty = new P<int>(this, "CollectState");
            _Materials = new ModelCollection<CollectMaterialViewModel>(this, "Materials");
        }
        
        /// <summary>
        /// Reads values in the same key order Write uses. CollectExchangeId, MaterialType and
        /// CollectState are always read, while ExchangeItem and Materials are read only when
        /// DeepSerialize is true and otherwise keep their current values.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            CollectExchangeId = stream.DeserializeInt("CollectExchangeId");
            if (stream.DeepSerialize)
            {
                ExchangeItem = stream.DeserializeObject<ExchangeItemViewModel>("ExchangeItem");
            }
            MaterialType = stream.DeserializeInt("MaterialType");
            CollectState = stream.DeserializeInt("CollectState");
            if (stream.DeepSerialize)
            {
                // Clearing before AddRange makes the stream's array replace the existing items
                // instead of adding to them, so three current materials and two in the stream
                // leave exactly two.
                Materials.Clear();
                Materials.AddRange(stream.DeserializeObjectArray<CollectMaterialViewModel>("Materials"));
            }
        }
        
        /// <summary>
        /// Mirror of Read: a key added, renamed or moved here has to change in Read as well, and
        /// the DeepSerialize guards here match the ones there.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("CollectExchangeId", CollectExchangeId);
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("ExchangeItem", ExchangeItem);
            }
            stream.SerializeInt("MaterialType", MaterialType);
            stream.SerializeInt("CollectState", CollectState);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<CollectMaterialViewModel>("Materials", Materials);
            }
        }
        
        /// <summary>
        /// No commands are declared, so only the base list is filled.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers each wrapper with four flags. The first flag is set only for ExchangeItem and
        /// Materials, the two entries holding view models, and the second only for the Materials
        /// collection.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_CollectExchangeIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExchangeItemProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MaterialTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CollectStateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Materials, true, true, false, false));
        }
    }
    /// <summary>
    /// Per-material view model with flat values only, so Read and Write cover every value without a
    /// DeepSerialize check.
    /// </summary>
    public class CollectMaterialViewModelBase : ViewModel {
        private P<int> _IdProperty;
        private P<string> _IconNameProperty;
        /// <summary>
        /// Num holds text, not an int, and is serialized with SerializeString.
        /// </summary>
        private P<string> _NumProperty;
        private P<bool> _IsGotProperty;
        private P<int> _ExploreIdProperty;
        
        public CollectMaterialViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }
        
        public virtual P<int> IdProperty {
            get {
                return _IdProperty;
            }
            set
            {
                _IdProperty = value;
            }
        }
        
        public virtual P<string> IconNameProperty {
            get {
                return _IconNameProperty;
            }
            set
            {
                _IconNameProperty = value;
            }
        }
        
        public virtual P<string> NumProperty {
            get {
                return _NumProperty;
            }
            set
            {
                _NumProperty = value;
            }
        }
        
        public virtual P<bool> IsGotProperty {
            get {
                return _IsGotProperty;
            }
            set
            {
                _IsGotProperty = value;
            }
        }
        
        public virtual P<int> ExploreIdProperty {
            get {
                return _ExploreIdProperty;
            }
            set
            {
                _ExploreIdProperty = value;
            }
        }
        
        public virtual int Id {
            get {
                return IdProperty.Value;
            }
            set
            {
                IdProperty.Value = value;
            }
        }
        
        public virtual string IconName {
            get {
                return IconNameProperty.Value;
            }
            set
            {
                IconNameProperty.Value = value;
            }
        }
        
        public virtual string Num {
            get {
                return NumProperty.Value;
            }
            set
            {
                NumProperty.Value = value;
            }
        }
        
        public virtual bool IsGot {
            get {
                return IsGotProperty.Value;
            }
            set
            {
                IsGotProperty.Value = value;
            }
        }
        
        public virtual int ExploreId {
            get {
                return ExploreIdProperty.Value;
            }
            set
            {
                ExploreIdProperty.Value = value;
            }
        }

        /// <summary>
        /// The wrapper names here double as the keys used in Read and Write below.
        /// </summary>
        public override void Bind() {
            base.Bind();
            _IdProperty = new P<int>(this, "Id");
            _IconNameProperty = new P<string>(this, "IconName");
            _NumProperty = new P<string>(this, "Num");
            _IsGotProperty = new P<bool>(this, "IsGot");
            _ExploreIdProperty = new P<int>(this, "ExploreId");
        }
        
        /// <summary>
        /// Reads the five values in the same order and under the same keys that Write uses.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            Id = stream.DeserializeInt("Id");
            IconName = stream.DeserializeString("IconName");
            Num = stream.DeserializeString("Num");
            IsGot = stream.DeserializeBool("IsGot");
            ExploreId = stream.DeserializeInt("ExploreId");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("Id", Id);
            stream.SerializeString("IconName", IconName);
            stream.SerializeString("Num", Num);
            stream.SerializeBool("IsGot", IsGot);
            stream.SerializeInt("ExploreId", ExploreId);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// All five wrappers are registered with every flag false, matching their plain int, string
        /// and bool values.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IconNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsGotProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
        }
    }
    /// <summary>
    /// Concrete type named in ModelCollection&lt;CollectMaterialViewModel&gt; and
    /// DeserializeObjectArray, and it only forwards the aggregator.
    /// </summary>
    public class CollectMaterialViewModel : CollectMaterialViewModelBase {
        public CollectMaterialViewModel(IEventAggregator aggregator) : base(aggregator) {
        }
    }
    /// <summary>
    /// Referenced from CollectItemViewModelBase.ExchangeItem, where it is written and read only on
    /// deep streams.
    /// </summary>
    public class ExchangeItemViewModelBase : ViewModel {
        private P<string> _IconNameProperty;
        private P<bool> _IsExchangeProperty;
        private P<string> _NameProperty;
        private P<int> _TypeProperty;
        private P<int> _IdProperty;
        
        public ExchangeItemViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }
        
        public virtual P<string> IconNameProperty {
            get {
                return _IconNameProperty;
            }
            set
            {
                _IconNameProperty = value;
            }
        }
        
        public virtual P<bool> IsExchangeProperty {
            get {
                return _IsExchangeProperty;
            }
            set
            {
                _IsExchangeProperty = value;
            }
        }
        
        public virtual P<string> NameProperty {
            get {
                return _NameProperty;
            }
            set
            {
                _NameProperty = value;
            }
        }
        
        public virtual P<int> TypeProperty {
            get {
                return _TypeProperty;
            }
            set
            {
                _TypeProperty = value;
            }
        }
        
        public virtual P<int> IdProperty {
            get {
                return _IdProperty;
            }
            set
            {
                _IdProperty = value;
            }
        }
        
        /// <summary>
        /// Images is created in Bind and listed in FillProperties but is not part of Read or Write,
        /// so its strings are not carried through serialization.
        /// </summary>
        ModelCollection<string> _Images;
        
        public virtual string IconName {
            get {
                return IconNameProperty.Value;
            }
            set
            {
                IconNameProperty.Value = value;
            }
        }
        
        public virtual bool IsExchange {
            get {
                return IsExchangeProperty.Value;
            }
            set
            {
                IsExchangeProperty.Value = value;
            }
        }
        
        public virtual string Name {
            get {
                return NameProperty.Value;
            }
            set
            {
                NameProperty.Value = value;
            }
        }
        
        public virtual int Type {
            get {
                return TypeProperty.Value;
            }
            set
            {
                TypeProperty.Value = value;
            }
        }
        
        public virtual int Id {
            get {
                return IdProperty.Value;
            }
            set
            {
                IdProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<string> Images {
            get {
                return _Images;
            }
            set
            {
                _Images = value;
            }
        }

        /// <summary>
        /// Creates the five value wrappers and the Images collection, and the names of the five
        /// values match the keys used by Read and Write.
        /// </summary>
        public override void Bind() {
            base.Bind();
            _IconNameProperty = new P<string>(this, "IconName");
            _IsExchangeProperty = new P<bool>(this, "IsExchange");
            _NameProperty = new P<string>(this, "Name");
            _TypeProperty = new P<int>(this, "Type");
            _IdProperty = new P<int>(this, "Id");
            _Images = new ModelCollection<string>(this, "Images");
        }
        
        /// <summary>
        /// Restores the five scalar values, and Images keeps its current contents.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            IconName = stream.DeserializeString("IconName");
            IsExchange = stream.DeserializeBool("IsExchange");
            Name = stream.DeserializeString("Name");
            Type = stream.DeserializeInt("Type");
            Id = stream.DeserializeInt("Id");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("IconName", IconName);
            stream.SerializeBool("IsExchange", IsExchange);
            stream.SerializeString("Name", Name);
            stream.SerializeInt("Type", Type);
            stream.SerializeInt("Id", Id);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// The first flag is false for every entry here, while in CollectItemViewModelBase it is
        /// set for the two view-model-typed entries. Only Images has the second flag set, as
        /// Materials does there.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IconNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsExchangeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Images, false, true, false, false));
        }
    }
    /// <summary>
    /// Concrete exchange item type used by CollectItemViewModelBase, and it only forwards the
    /// aggregator.
    /// </summary>
    public class ExchangeItemViewModel : ExchangeItemViewModelBase {
        public ExchangeItemViewModel(IEventAggregator aggregator) : base(aggregator) {
        }
    }
}
