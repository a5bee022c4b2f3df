/*
 * Holds the state and commands of the collect-exchange screen: route id and name, a refresh flag,
 * the list of collect items, and two signals that carry refresh and exchange requests. Bind
 * creates the observable P<T> properties, the ModelCollection and the signals, so the plain
 * accessors work only after Bind has run. The Execute methods push command objects onto the
 * signals, where the controller's handlers pick them up. Read and Write persist the scalar values
 * under fixed keys, and the item list only on deep serialization. FillCommands and FillProperties
 * describe the same members to the framework.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using UniRx;
namespace TaldeTec {
    public class CollectExchangeViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        /// <summary>
        /// Backing wrappers stay null until Bind creates them. The public wrapper setters can swap
        /// a wrapper out, after which the plain accessors use the new one.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _RouteIdProperty;

        private uFrame.MVVM.ViewModels.P<string> _RouteNameProperty;

        private uFrame.MVVM.ViewModels.P<bool> _IsRefreshViewProperty;

        private uFrame.MVVM.ViewModels.ModelCollection<TaldeTec.CollectItemViewModel> _CollectItems;

        private uFrame.MVVM.ViewModels.Signal<TaldeTec.RefreshDataCommand> _RefreshData;

        private uFrame.MVVM.ViewModels.Signal<TaldeTec.ExChangeItemCommand> _ExChangeItem;

        public CollectExchangeViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> RouteIdProperty {
            get {
                return _RouteIdProperty;
            }
            set {
                _RouteIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> RouteNameProperty {
            get {
                return _RouteNameProperty;
            }
            set {
                _RouteNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsRefreshViewProperty {
            get {
                return _IsRefreshViewProperty;
            }
            set {
                _IsRefreshViewProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go through the wrapper's Value, so access before Bind fails with a null
        /// reference.
        /// </summary>
        public virtual int RouteId {
            get {
                return this.RouteIdProperty.Value;
            }
            set {
                this.RouteIdProperty.Value = value;
            }
        }
        
        public virtual string RouteName {
            get {
                return this.RouteNameProperty.Value;
            }
            set {
                this.RouteNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The controller sets this to true after every refresh attempt, whether or not new data
        /// arrived.
        /// </summary>
        public virtual bool IsRefreshView {
            get {
                return this.IsRefreshViewProperty.Value;
            }
            set {
                this.IsRefreshViewProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<TaldeTec.CollectItemViewModel> CollectItems {
            get {
                return _CollectItems;
            }
            set {
                _CollectItems = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<TaldeTec.RefreshDataCommand> RefreshData {
            get {
                return _RefreshData;
            }
            set {
                _RefreshData = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<TaldeTec.ExChangeItemCommand> ExChangeItem {
            get {
                return _ExChangeItem;
            }
            set {
                _ExChangeItem = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            // Both signals and wrappers take this view model as owner. The names given to the
            // wrappers match the keys used in Read and Write.
            RefreshData = new uFrame.MVVM.ViewModels.Signal<TaldeTec.RefreshDataCommand>(this);
            ExChangeItem = new uFrame.MVVM.ViewModels.Signal<TaldeTec.ExChangeItemCommand>(this);
            _RouteIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "RouteId");
            _RouteNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "RouteName");
            _IsRefreshViewProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsRefreshView");
            _CollectItems = new uFrame.MVVM.ViewModels.ModelCollection<TaldeTec.CollectItemViewModel>(this, "CollectItems");
        }
        
        /// <summary>
        /// Only Argument is filled in here. The signal's Action is the controller handler assigned
        /// in InitializeCollectExchange.
        /// </summary>
        public virtual void ExecuteRefreshData(bool argument) {
            RefreshData.OnNext(new TaldeTec.RefreshDataCommand() {
                        Argument = argument});
        }
        
        public virtual void ExecuteExChangeItem(int argument) {
            ExChangeItem.OnNext(new TaldeTec.ExChangeItemCommand() {
                        Argument = argument});
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.RouteId = stream.DeserializeInt("RouteId");
            this.RouteName = stream.DeserializeString("RouteName");
            this.IsRefreshView = stream.DeserializeBool("IsRefreshView");
            // The item list is restored only on deep serialization. Clear before AddRange replaces
            // the items instead of appending to them.
            if (stream.DeepSerialize) {
                this.CollectItems.Clear();
                CollectItems.AddRange(stream.DeserializeObjectArray<TaldeTec.CollectItemViewModel>("CollectItems"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            // Keys and order mirror Read, so each value written here is read back under the same
            // name.
            stream.SerializeInt("RouteId", this.RouteId);
            stream.SerializeString("RouteName", this.RouteName);
            stream.SerializeBool("IsRefreshView", this.IsRefreshView);
            if (stream.DeepSerialize) {
                stream.SerializeArray<TaldeTec.CollectItemViewModel>("CollectItems", CollectItems);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Parameter types match each command's Argument: bool for RefreshData, int for
            // ExChangeItem.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("RefreshData", RefreshData) {
                        ParameterType = typeof(bool)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ExChangeItem", ExChangeItem) {
                        ParameterType = typeof(int)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RouteIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RouteNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsRefreshViewProperty, false, false, false, false));
            // The collection is the only entry whose first two flags are true; the scalar
            // properties pass false for all four.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_CollectItems, true, true, false, false));
        }
    }
}
