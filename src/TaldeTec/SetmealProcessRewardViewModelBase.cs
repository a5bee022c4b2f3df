/*
 * Holds the state of one reward entry as nine typed values, each kept in a P wrapper field and
 * exposed twice: as the wrapper itself and as a plain value property that reads and writes that
 * wrapper's Value. Bind creates all nine wrappers, so it has to run before any value property,
 * Read or FillProperties is used, because until then the fields are null. Read and Write move the
 * same nine values to and from an ISerializerStream by string key. FillProperties adds each
 * wrapper to the list it is given.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
namespace TaldeTec {
    /// <summary>
    /// Every member is virtual, so a subclass can override a single property or any of the Bind,
    /// Read and Write steps.
    /// </summary>
    public class SetmealProcessRewardViewModelBase : ViewModel {
        
        /// <summary>
        /// These fields stay null until Bind assigns them, and the value properties below
        /// dereference them without a check, so reading or setting Icon before Bind throws
        /// NullReferenceException.
        /// </summary>
        private P<string> _IconProperty;
        
        private P<float> _ProcessProperty;
        
        private P<int> _ProcessIdProperty;
        
        private P<int> _ProcessNumProperty;
        
        private P<int> _SetmealIdProperty;
        
        private P<bool> _CanReceiveProperty;
        
        private P<bool> _IsGotProperty;
        
        private P<int> _ItemNumProperty;
        
        private P<int> _ItemIdProperty;
        
        /// <summary>
        /// Creates no wrappers; that is left to Bind.
        /// </summary>
        public SetmealProcessRewardViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// The setter swaps in a different wrapper object, which Icon and FillProperties then use,
        /// while anything already holding the old wrapper keeps it.
        /// </summary>
        public virtual P<string> IconProperty {
            get {
                return this._IconProperty;
            }
            set {
                this._IconProperty = value;
            }
        }
        
        public virtual P<float> ProcessProperty {
            get {
                return this._ProcessProperty;
            }
            set {
                this._ProcessProperty = value;
            }
        }
        
        public virtual P<int> ProcessIdProperty {
            get {
                return this._ProcessIdProperty;
            }
            set {
                this._ProcessIdProperty = value;
            }
        }
        
        public virtual P<int> ProcessNumProperty {
            get {
                return this._ProcessNumProperty;
            }
            set {
                this._ProcessNumProperty = value;
            }
        }
        
        public virtual P<int> SetmealIdProperty {
            get {
                return this._SetmealIdProperty;
            }
            set {
                this._SetmealIdProperty = value;
            }
        }
        
        public virtual P<bool> CanReceiveProperty {
            get {
                return this._CanReceiveProperty;
            }
            set {
                this._CanReceiveProperty = value;
            }
        }
        
        public virtual P<bool> IsGotProperty {
            get {
                return this._IsGotProperty;
            }
            set {
                this._IsGotProperty = value;
            }
        }
        
        public virtual P<int> ItemNumProperty {
            get {
                return this._ItemNumProperty;
            }
            set {
                this._ItemNumProperty = value;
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
        
        /// <summary>
        /// Each value property forwards to Value on the current wrapper; setting Icon runs
        /// IconProperty.Value = value, so an override of IconProperty also redirects Icon.
        /// </summary>
        public virtual string Icon {
            get {
                return this.IconProperty.Value;
            }
            set {
                this.IconProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Process is the only float among the values, so Read and Write use the float serializer
        /// calls for it alone.
        /// </summary>
        public virtual float Process {
            get {
                return this.ProcessProperty.Value;
            }
            set {
                this.ProcessProperty.Value = value;
            }
        }
        
        public virtual int ProcessId {
            get {
                return this.ProcessIdProperty.Value;
            }
            set {
                this.ProcessIdProperty.Value = value;
            }
        }
        
        public virtual int ProcessNum {
            get {
                return this.ProcessNumProperty.Value;
            }
            set {
                this.ProcessNumProperty.Value = value;
            }
        }
        
        public virtual int SetmealId {
            get {
                return this.SetmealIdProperty.Value;
            }
            set {
                this.SetmealIdProperty.Value = value;
            }
        }
        
        public virtual bool CanReceive {
            get {
                return this.CanReceiveProperty.Value;
            }
            set {
                this.CanReceiveProperty.Value = value;
            }
        }
        
        public virtual bool IsGot {
            get {
                return this.IsGotProperty.Value;
            }
            set {
                this.IsGotProperty.Value = value;
            }
        }
        
        public virtual int ItemNum {
            get {
                return this.ItemNumProperty.Value;
            }
            set {
                this.ItemNumProperty.Value = value;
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
        /// base.Bind runs first, then each wrapper is built with this view model and a name string
        /// equal to its value property's name. A second call replaces all nine wrappers with new
        /// ones, and the shown code copies no values across from the old ones.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._IconProperty = new P<string>(this, "Icon");
            this._ProcessProperty = new P<float>(this, "Process");
            this._ProcessIdProperty = new P<int>(this, "ProcessId");
            this._ProcessNumProperty = new P<int>(this, "ProcessNum");
            this._SetmealIdProperty = new P<int>(this, "SetmealId");
            this._CanReceiveProperty = new P<bool>(this, "CanReceive");
            this._IsGotProperty = new P<bool>(this, "IsGot");
            this._ItemNumProperty = new P<int>(this, "ItemNum");
            this._ItemIdProperty = new P<int>(this, "ItemId");
        }
        
        /// <summary>
        /// Base state is read before this class's values. Values are assigned through the value
        /// properties, so Bind must already have run. Each key must match the one Write uses for
        /// the same value.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Icon = stream.DeserializeString("Icon");
            this.Process = stream.DeserializeFloat("Process");
            this.ProcessId = stream.DeserializeInt("ProcessId");
            this.ProcessNum = stream.DeserializeInt("ProcessNum");
            this.SetmealId = stream.DeserializeInt("SetmealId");
            this.CanReceive = stream.DeserializeBool("CanReceive");
            this.IsGot = stream.DeserializeBool("IsGot");
            this.ItemNum = stream.DeserializeInt("ItemNum");
            this.ItemId = stream.DeserializeInt("ItemId");
        }
        
        /// <summary>
        /// Writes base state first, then the nine values in the same order and under the same keys
        /// Read expects; a Process of 0.5 is stored under "Process" and restored by
        /// DeserializeFloat("Process").
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Icon", this.Icon);
            stream.SerializeFloat("Process", this.Process);
            stream.SerializeInt("ProcessId", this.ProcessId);
            stream.SerializeInt("ProcessNum", this.ProcessNum);
            stream.SerializeInt("SetmealId", this.SetmealId);
            stream.SerializeBool("CanReceive", this.CanReceive);
            stream.SerializeBool("IsGot", this.IsGot);
            stream.SerializeInt("ItemNum", this.ItemNum);
            stream.SerializeInt("ItemId", this.ItemId);
        }
        
        /// <summary>
        /// Adds no commands beyond those of the base class.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Adds one entry per wrapper in declaration order, all with the same four false flags. It
        /// reads the fields directly, so it lists whichever wrappers Bind or a property setter last
        /// stored, and passes null to ViewModelPropertyInfo if Bind has not run.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._IconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ProcessProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ProcessIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ProcessNumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SetmealIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanReceiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsGotProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ItemNumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ItemIdProperty, false, false, false, false));
        }
    }
}
