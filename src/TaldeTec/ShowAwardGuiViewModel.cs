/*
 * View model for a single award detail. It has five named properties (use time, id, intro text,
 * icon texture and name) and one GetData signal, all created in Bind. Read and Write round-trip
 * the four string and integer fields by key. The Texture2D icon is kept only in memory.
 * FillCommands exposes GetData to the framework with no parameter type, and FillProperties exposes
 * all five properties. ShowAwardGuiViewModel at the end is the concrete, unchanged subclass.
 */
using System;
using System.Collections.Generic;
using TaldeTec;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;


namespace TaldeTec {
    public class ShowAwardGuiViewModelBase : ViewModel {
        private P<String> _UseTimeProperty;
        private P<Int32> _ItemIdProperty;
        private P<String> _ItemIntroProperty;
        private P<Texture2D> _ItemIconProperty;
        private P<String> _ItemNameProperty;
        /// <summary>
        /// Null until Bind creates it. ExecuteGetData dereferences it, so calling that method
        /// before Bind throws NullReferenceException.
        /// </summary>
        private Signal<GetDataCommand> _GetData;
        public ShowAwardGuiViewModelBase( IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<String> UseTimeProperty
        {
            get
            {
                return _UseTimeProperty;
            }
            set
            {
                _UseTimeProperty = value;
            }
        }
        
        public virtual P<Int32> ItemIdProperty
        {
            get
            {
                return _ItemIdProperty;
            }
            set
            {
                _ItemIdProperty = value;
            }
        }
        
        public virtual P<String> ItemIntroProperty
        {
            get
            {
                return _ItemIntroProperty;
            }
            set
            {
                _ItemIntroProperty = value;
            }
        }
        
        public virtual P<Texture2D> ItemIconProperty
        {
            get
            {
                return _ItemIconProperty;
            }
            set
            {
                _ItemIconProperty = value;
            }
        }
        
        public virtual P<String> ItemNameProperty
        {
            get
            {
                return _ItemNameProperty;
            }
            set
            {
                _ItemNameProperty = value;
            }
        }
        
        /// <summary>
        /// Like the property accessors, the setter swaps the Signal object itself. ExecuteGetData
        /// publishes on whatever instance is current.
        /// </summary>
        public virtual Signal<GetDataCommand> GetData
        {
            get
            {
                return _GetData;
            }
            set
            {
                _GetData = value;
            }
        }
        
        public virtual String UseTime {
            get {
                return UseTimeProperty.Value;         
            }
            set {
                UseTimeProperty.Value = value;         
            }
        }
        
        public virtual Int32 ItemId {
            get {
                return ItemIdProperty.Value;         
            }
            set {
                ItemIdProperty.Value = value;         
            }
        }
        
        public virtual String ItemIntro {
            get {
                return ItemIntroProperty.Value;         
            }
            set {
                ItemIntroProperty.Value = value;         
            }
        }
        
        /// <summary>
        /// Holds a Texture2D in the P instance. Read and Write never touch it, so a deserialized
        /// instance keeps its existing icon.
        /// </summary>
        public virtual Texture2D ItemIcon {
            get {
                return ItemIconProperty.Value;         
            }
            set {
                ItemIconProperty.Value = value;         
            }
        }
        
        public virtual String ItemName {
            get {
                return ItemNameProperty.Value;         
            }
            set {
                ItemNameProperty.Value = value;         
            }
        }

        public override void Bind() {
            base.Bind();
            // The signal is created before the properties. Each property's name string is the key
            // used in Read and Write, except ItemIcon, which has no key there.
            GetData = new Signal<GetDataCommand>(this);
            _UseTimeProperty = new P<String>(this, "UseTime");
            _ItemIdProperty = new P<Int32>(this, "ItemId");
            _ItemIntroProperty = new P<String>(this, "ItemIntro");
            _ItemIconProperty = new P<Texture2D>(this, "ItemIcon");
            _ItemNameProperty = new P<String>(this, "ItemName");
        }
        
        
        public virtual void ExecuteGetData() {
            // Publishes a new GetDataCommand without setting a Sender, unlike the view that sends
            // GetAwardKnapsack with its model as sender.
            GetData.OnNext(new GetDataCommand());
        }
        
        
        /// <summary>
        /// Sets UseTime, ItemId, ItemIntro and ItemName through their scalar setters, which
        /// requires Bind first. The keys match Write's. ItemIcon is not restored.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            UseTime = stream.DeserializeString("UseTime");
            ItemId = stream.DeserializeInt("ItemId");
            ItemIntro = stream.DeserializeString("ItemIntro");
            ItemName = stream.DeserializeString("ItemName");
        }

        /// <summary>
        /// Writes the four string and integer fields in the same order and under the same keys that
        /// Read expects. The icon texture is not written.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("UseTime", UseTime);
            stream.SerializeInt("ItemId", ItemId);
            stream.SerializeString("ItemIntro", ItemIntro);
            stream.SerializeString("ItemName", ItemName);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType is typeof(void), matching ExecuteGetData, which builds its command
            // internally instead of taking an argument.
            list.Add(new ViewModelCommandInfo( "GetData", GetData) { ParameterType = typeof(void) });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_UseTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemIntroProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemNameProperty, false, false, false, false));
        }
    }
    
    public class ShowAwardGuiViewModel : ShowAwardGuiViewModelBase {
        public ShowAwardGuiViewModel( IEventAggregator aggregator) : 
                base( aggregator) {
        }
    }


}
