/*
 * Base view models for box items and the award list. Every value sits in an observable P<T>, or a
 * collection or signal, that is created in Bind. Until Bind runs, the plain accessors dereference
 * null. Read and Write move values through an ISerializerStream by string key. FillProperties and
 * FillCommands add the same objects to the lists the base class requests.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec {
    /// <summary>
    /// Payload for the GetAwards signal; its single bool is filled in by ExecuteGetAwards.
    /// </summary>
    public class GetAwardsCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        /// <summary>
        /// Defaults to false when the command is built without an argument.
        /// </summary>
        private bool _Argument;
        
        public bool Argument {
            get {
                return _Argument;
            }
            set {
                _Argument = value;
            }
        }
    }
    /// <summary>
    /// Holds one box entry's name, sum text, item type, introduction, id, count and picture.
    /// </summary>
    public class BoxItemObjViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        /// <summary>
        /// All seven P&lt;T&gt; fields stay null until Bind assigns them.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _BoxNameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _SumProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _ItemTypeProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _IntroduceProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _BoxIdProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _BoxCountProperty;
        
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _BoxPictureProperty;
        
        public BoxItemObjViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Returns null before Bind; assigning replaces the P&lt;T&gt; object itself rather than
        /// its value.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> BoxNameProperty {
            get {
                return _BoxNameProperty;
            }
            set {
                _BoxNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> SumProperty {
            get {
                return _SumProperty;
            }
            set {
                _SumProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> ItemTypeProperty {
            get {
                return _ItemTypeProperty;
            }
            set {
                _ItemTypeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> IntroduceProperty {
            get {
                return _IntroduceProperty;
            }
            set {
                _IntroduceProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> BoxIdProperty {
            get {
                return _BoxIdProperty;
            }
            set {
                _BoxIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> BoxCountProperty {
            get {
                return _BoxCountProperty;
            }
            set {
                _BoxCountProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> BoxPictureProperty {
            get {
                return _BoxPictureProperty;
            }
            set {
                _BoxPictureProperty = value;
            }
        }
        
        /// <summary>
        /// Each plain accessor reads or writes through its P&lt;T&gt;, so using one before Bind
        /// throws NullReferenceException.
        /// </summary>
        public virtual string BoxName {
            get {
                return BoxNameProperty.Value;
            }
            set {
                BoxNameProperty.Value = value;
            }
        }
        
        public virtual string Sum {
            get {
                return SumProperty.Value;
            }
            set {
                SumProperty.Value = value;
            }
        }
        
        public virtual int ItemType {
            get {
                return ItemTypeProperty.Value;
            }
            set {
                ItemTypeProperty.Value = value;
            }
        }
        
        public virtual string Introduce {
            get {
                return IntroduceProperty.Value;
            }
            set {
                IntroduceProperty.Value = value;
            }
        }
        
        public virtual int BoxId {
            get {
                return BoxIdProperty.Value;
            }
            set {
                BoxIdProperty.Value = value;
            }
        }
        
        public virtual int BoxCount {
            get {
                return BoxCountProperty.Value;
            }
            set {
                BoxCountProperty.Value = value;
            }
        }
        
        /// <summary>
        /// BoxPicture is the only property that Read and Write skip, so a stream round trip leaves
        /// it unchanged.
        /// </summary>
        public virtual UnityEngine.Texture2D BoxPicture {
            get {
                return BoxPictureProperty.Value;
            }
            set {
                BoxPictureProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Each P&lt;T&gt; is created with this view model as owner and a name that matches the key
        /// used in Read and Write. base.Bind runs first.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._BoxNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "BoxName");
            this._SumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Sum");
            this._ItemTypeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ItemType");
            this._IntroduceProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Introduce");
            this._BoxIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "BoxId");
            this._BoxCountProperty = new uFrame.MVVM.ViewModels.P<int>(this, "BoxCount");
            this._BoxPictureProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "BoxPicture");
        }
        
        /// <summary>
        /// Assigns through the value accessors, so Bind must have run. Keys match those written by
        /// Write, and a missing key yields whatever the stream's deserializer returns.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            BoxName = stream.DeserializeString("BoxName");
            Sum = stream.DeserializeString("Sum");
            ItemType = stream.DeserializeInt("ItemType");
            Introduce = stream.DeserializeString("Introduce");
            BoxId = stream.DeserializeInt("BoxId");
            BoxCount = stream.DeserializeInt("BoxCount");
        }
        
        /// <summary>
        /// Writes six values by key and omits BoxPicture.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("BoxName", BoxName);
            stream.SerializeString("Sum", Sum);
            stream.SerializeInt("ItemType", ItemType);
            stream.SerializeString("Introduce", Introduce);
            stream.SerializeInt("BoxId", BoxId);
            stream.SerializeInt("BoxCount", BoxCount);
        }
        
        /// <summary>
        /// No commands of its own; only the base class's are listed.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers all seven properties, BoxPicture included, each with all four flags false.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._BoxNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SumProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ItemTypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IntroduceProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._BoxIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._BoxCountProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._BoxPictureProperty, false, false, false, false));
        }
    }
    /// <summary>
    /// Holds the award list: a refresh flag, the OneAwardViewModel children and the GetAwards
    /// signal.
    /// </summary>
    public class MineAwardViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        private uFrame.MVVM.ViewModels.P<bool> _IsRefreshViewProperty;
        
        /// <summary>
        /// Child view models for individual awards; null until Bind.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<OneAwardViewModel> _OneAwards;
        
        /// <summary>
        /// Signal that carries GetAwardsCommand instances to whatever listens on it.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<GetAwardsCommand> _GetAwards;
        
        public MineAwardViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsRefreshViewProperty {
            get {
                return _IsRefreshViewProperty;
            }
            set {
                _IsRefreshViewProperty = value;
            }
        }
        
        public virtual bool IsRefreshView {
            get {
                return IsRefreshViewProperty.Value;
            }
            set {
                IsRefreshViewProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<OneAwardViewModel> OneAwards {
            get {
                return _OneAwards;
            }
            set {
                _OneAwards = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetAwardsCommand> GetAwards {
            get {
                return _GetAwards;
            }
            set {
                _GetAwards = value;
            }
        }
        
        /// <summary>
        /// The signal is created before the property and the collection. All three are required
        /// before ExecuteGetAwards, Read or Write is called.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.GetAwards = new uFrame.MVVM.ViewModels.Signal<GetAwardsCommand>(this);
            this._IsRefreshViewProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsRefreshView");
            this._OneAwards = new uFrame.MVVM.ViewModels.ModelCollection<OneAwardViewModel>(this, "OneAwards");
        }
        
        /// <summary>
        /// Wraps the bool in a new command and pushes it through the signal. For example,
        /// ExecuteGetAwards(true) emits a command whose Argument is true.
        /// </summary>
        public virtual void ExecuteGetAwards(bool argument) {
            this.GetAwards.OnNext(new GetAwardsCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// The flag is always read. The collection is read only on deep serialization, and clearing
        /// it first makes OneAwards end up as exactly the deserialized items rather than old ones
        /// plus duplicates.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            IsRefreshView = stream.DeserializeBool("IsRefreshView");
            if (stream.DeepSerialize) {
                OneAwards.Clear();
                OneAwards.AddRange(stream.DeserializeObjectArray<OneAwardViewModel>("OneAwards"));
            }
        }
        
        /// <summary>
        /// Mirrors Read: without DeepSerialize only IsRefreshView is written, and the award
        /// children are left out.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("IsRefreshView", IsRefreshView);
            if (stream.DeepSerialize) {
                stream.SerializeArray<OneAwardViewModel>("OneAwards", OneAwards);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Registered with bool as its parameter type, matching the argument of
            // ExecuteGetAwards.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetAwards", GetAwards) {
                        ParameterType = typeof(bool)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsRefreshViewProperty, false, false, false, false));
            // Unlike the plain flag, the collection is registered with its first two flags set to
            // true.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._OneAwards, true, true, false, false));
        }
    }
}
