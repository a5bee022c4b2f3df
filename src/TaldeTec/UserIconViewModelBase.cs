/*
 * View model base holding one observable texture property, UserIcon, and three parameterless
 * command signals: ChangeUserIcon, SetUserIcon and GetUserIcon. Bind creates the signals and the
 * property, so the wrapper properties and Execute methods work only after Bind has run.
 * FillCommands and FillProperties list these members by name for the MVVM framework. Read and
 * Write add nothing beyond the base class, so the icon texture is not serialized.
 */
using System.Collections.Generic;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UniRx;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Json;


namespace TaldeTec {
    /// <summary>
    /// Carries no data beyond what ViewModelCommand defines.
    /// </summary>
    public class SetUserIconCommand : ViewModelCommand {
    }

    public class UserIconViewModelBase : ViewModel {
        private P<Texture2D> _UserIconProperty;

        private Signal<ChangeUserIconCommand> _ChangeUserIcon;
        private Signal<SetUserIconCommand> _SetUserIcon;
        private Signal<GetUserIconCommand> _GetUserIcon;

        public UserIconViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }

        public virtual P<Texture2D> UserIconProperty {
            get { return _UserIconProperty; }
            set { _UserIconProperty = value; }
        }

        /// <summary>
        /// Wraps UserIconProperty.Value, so reading or writing it before Bind creates the property
        /// throws NullReferenceException.
        /// </summary>
        public virtual Texture2D UserIcon {
            get { return UserIconProperty.Value; }
            set { UserIconProperty.Value = value; }
        }

        public virtual Signal<ChangeUserIconCommand> ChangeUserIcon {
            get { return _ChangeUserIcon; }
            set { _ChangeUserIcon = value; }
        }

        public virtual Signal<SetUserIconCommand> SetUserIcon {
            get { return _SetUserIcon; }
            set { _SetUserIcon = value; }
        }

        public virtual Signal<GetUserIconCommand> GetUserIcon {
            get { return _GetUserIcon; }
            set { _GetUserIcon = value; }
        }

        public override void Bind() {
            base.Bind();

            ChangeUserIcon = new Signal<ChangeUserIconCommand>(this);
            SetUserIcon = new Signal<SetUserIconCommand>(this);
            GetUserIcon = new Signal<GetUserIconCommand>(this);
            _UserIconProperty = new P<Texture2D>(this, @"UserIcon");
        }

        public virtual void ExecuteChangeUserIcon() {
            // Commands raised here have no Sender set, unlike those sent from UserIconImageBase,
            // which set it to the view model.
            ChangeUserIcon.OnNext(new ChangeUserIconCommand() {});
        }

        public virtual void ExecuteSetUserIcon() {
            SetUserIcon.OnNext(new SetUserIconCommand() {});
        }

        public virtual void ExecuteGetUserIcon() {
            GetUserIcon.OnNext(new GetUserIconCommand() {});
        }

        /// <summary>
        /// Read and Write only defer to the base class, so the texture is neither saved nor
        /// restored.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
        }

        public override void Write(ISerializerStream stream) {
            base.Write(stream);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // A ParameterType of void marks each command as taking no argument.
            list.Add(new ViewModelCommandInfo(@"ChangeUserIcon", ChangeUserIcon) {ParameterType = typeof (void),});
            list.Add(new ViewModelCommandInfo(@"SetUserIcon", SetUserIcon) {ParameterType = typeof (void),});
            list.Add(new ViewModelCommandInfo(@"GetUserIcon", GetUserIcon) {ParameterType = typeof (void),});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_UserIconProperty, false, false, false, false));
        }
    }
}
