/*
 * Keeps the award backpack's box entries in a model collection and offers a GetAwardKnapsack
 * signal for reloading them. Bind creates both, so it must run before the getters,
 * ExecuteGetAwardKnapsack, Read or Write are used. The box list travels through Read and Write
 * only on deep serialization. FillCommands and FillProperties expose the signal and the collection
 * under their names.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    /// <summary>
    /// The award backpack: its box entries and the GetAwardKnapsack reload signal.
    /// </summary>
    public class AwardKnapsackGuiViewModelBase : ViewModel {
        private ModelCollection<BoxItemObjViewModel> _BoxItems;

        private Signal<GetAwardKnapsackCommand> _GetAwardKnapsack;

        public AwardKnapsackGuiViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }

        public virtual ModelCollection<BoxItemObjViewModel> BoxItems {
            get { return _BoxItems; }
            set { _BoxItems = value; }
        }

        public virtual Signal<GetAwardKnapsackCommand> GetAwardKnapsack {
            get { return _GetAwardKnapsack; }
            set { _GetAwardKnapsack = value; }
        }

        public override void Bind() {
            base.Bind();
            GetAwardKnapsack = new Signal<GetAwardKnapsackCommand>(this);
            _BoxItems = new ModelCollection<BoxItemObjViewModel>(this, @"BoxItems");
        }

        public virtual void ExecuteGetAwardKnapsack() {
            // Each call raises a new command with no payload.
            GetAwardKnapsack.OnNext(new GetAwardKnapsackCommand() {});
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            if (stream.DeepSerialize) {
                // Clearing first makes a deep read replace the boxes rather than add to them; a
                // shallow read leaves them as they are.
                BoxItems.Clear();
                BoxItems.AddRange(stream.DeserializeObjectArray<BoxItemObjViewModel>(@"BoxItems"));
            }
        }

        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            if (stream.DeepSerialize) {
                stream.SerializeArray<BoxItemObjViewModel>(@"BoxItems", BoxItems);
            }
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // The void parameter type matches a command that carries no data.
            list.Add(new ViewModelCommandInfo(@"GetAwardKnapsack", GetAwardKnapsack) {ParameterType = typeof (void),});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_BoxItems, true, true, false, false));
        }
    }
}
