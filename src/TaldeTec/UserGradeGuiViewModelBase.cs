/*
 * Keeps one string value, Grade, and two commands with no arguments, GetUserGrade and Commands.
 * Bind creates both signals and the P<string> wrapper, so Grade, GradeProperty and both Execute
 * methods need Bind to have run first. Read and Write save and load Grade under the key "Grade".
 * FillCommands and FillProperties list the two commands and the property by name.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    /// <summary>
    /// The user's gold, with the commands that read it.
    /// </summary>
    public class UserGradeGuiViewModelBase : ViewModel {
        private P<string> _GradeProperty;

        private Signal<GetUserGradeCommand> _GetUserGrade;

        private Signal<CommandsCommand> _Commands;

        public UserGradeGuiViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }

        public virtual P<string> GradeProperty {
            get { return _GradeProperty; }
            set { _GradeProperty = value; }
        }

        public virtual string Grade {
            get { return GradeProperty.Value; }
            set { GradeProperty.Value = value; }
        }

        public virtual Signal<GetUserGradeCommand> GetUserGrade {
            get { return _GetUserGrade; }
            set { _GetUserGrade = value; }
        }

        public virtual Signal<CommandsCommand> Commands {
            get { return _Commands; }
            set { _Commands = value; }
        }

        public override void Bind() {
            base.Bind();
            GetUserGrade = new Signal<GetUserGradeCommand>(this);
            Commands = new Signal<CommandsCommand>(this);
            // "Grade" is the wrapper's property name, and Read and Write use the same string as
            // their key, so the two must be changed together.
            _GradeProperty = new P<string>(this, @"Grade");
        }

        public virtual void ExecuteGetUserGrade() {
            // Each call sends a new, empty command through the signal, and the signal's Action
            // (set by a controller) handles it.
            GetUserGrade.OnNext(new GetUserGradeCommand() {});
        }

        public virtual void ExecuteCommands() {
            Commands.OnNext(new CommandsCommand() {});
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // The assignment goes through the Grade setter into GradeProperty.Value, so the
            // wrapper from Bind must already exist when Read runs.
            Grade = stream.DeserializeString(@"Grade");
        }

        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString(@"Grade", Grade);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType void declares each command as taking no argument, which matches the
            // empty commands that the Execute methods send.
            list.Add(new ViewModelCommandInfo(@"GetUserGrade", GetUserGrade) {ParameterType = typeof (void),});
            list.Add(new ViewModelCommandInfo(@"Commands", Commands) {ParameterType = typeof (void),});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_GradeProperty, false, false, false, false));
        }
    }
}
