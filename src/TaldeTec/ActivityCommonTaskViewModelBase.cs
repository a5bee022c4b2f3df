/*
 * Holds a collection of common task view models and a GetTasks signal, both created in Bind and
 * null until then. ExecuteGetTasks pushes an empty command through the signal. Read and Write
 * carry the collection only on deep serialization. FillCommands and FillProperties expose the
 * signal and the collection under their names.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    /// <summary>
    /// The activity centre's common tasks: their rows and the GetTasks reload signal.
    /// </summary>
    public class ActivityCommonTaskViewModelBase : ViewModel {
        private ModelCollection<CommonTaskViewModel> _CommonTasks;

        private Signal<GetTasksCommand> _GetTasks;

        public ActivityCommonTaskViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }

        public virtual ModelCollection<CommonTaskViewModel> CommonTasks {
            get { return _CommonTasks; }
            set { _CommonTasks = value; }
        }

        public virtual Signal<GetTasksCommand> GetTasks {
            get { return _GetTasks; }
            set { _GetTasks = value; }
        }

        public override void Bind() {
            base.Bind();
            GetTasks = new Signal<GetTasksCommand>(this);
            _CommonTasks = new ModelCollection<CommonTaskViewModel>(this, @"CommonTasks");
        }

        public virtual void ExecuteGetTasks() {
            // Each call sends a fresh command, so subscribers never share one instance.
            GetTasks.OnNext(new GetTasksCommand() {});
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // A shallow read leaves the existing rows as they are; a deep read clears them first,
            // so the stream's array replaces them rather than adding to them.
            if (stream.DeepSerialize) {
                CommonTasks.Clear();
                CommonTasks.AddRange(stream.DeserializeObjectArray<CommonTaskViewModel>(@"CommonTasks"));
            }
        }

        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            if (stream.DeepSerialize) {
                stream.SerializeArray<CommonTaskViewModel>(@"CommonTasks", CommonTasks);
            }
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // The parameter type is void because the command carries no argument.
            list.Add(new ViewModelCommandInfo(@"GetTasks", GetTasks) {ParameterType = typeof (void),});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_CommonTasks, true, true, false, false));
        }
    }
}
