/*
 * Defines the share screen's view model: three observable properties (SharePop, Icon, appName) and
 * six command signals. The signals and the property wrappers are created in Bind and exposed
 * through virtual accessors. The plain value getters and setters read and write through those
 * wrappers, so they work only after Bind. Read and Write persist the two string properties, while
 * FillCommands and FillProperties register the signals and wrappers with the framework by name.
 * ShareMainViewModel adds only a constructor that forwards the event aggregator.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel.Serialization;

namespace TaldeTec
{
    /// <summary>
    /// Empty command type; its instances carry only what ViewModelCommand provides, such as the
    /// Sender that the view sets.
    /// </summary>
    public class ShareWEIBOCommand : ViewModelCommand
    {

    }

    public class ShareWXFriendCommand : ViewModelCommand
    {

    }

    public class PopCommand : ViewModelCommand
    {

    }

    public class ShareMainViewModelBase : ViewModel
    {
        public ShareMainViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// Backing wrappers are null until Bind assigns them. The wrapper setters below can replace
        /// them, and the value accessors always go through whichever wrapper is current.
        /// </summary>
        P<string> _SharePopProperty;

        P<Texture2D> _IconProperty;

        P<string> _appNameProperty;
        public virtual P<string> SharePopProperty
        {
            get { return _SharePopProperty; }
            set { _SharePopProperty = value; }
        }
        public virtual P<Texture2D> IconProperty
        {
            get { return _IconProperty; }
            set { _IconProperty = value; }
        }
        public virtual P<string> appNameProperty
        {
            get { return _appNameProperty; }
            set { _appNameProperty = value; }
        }

        /// <summary>
        /// Forwards to the wrapper, so reading or setting SharePop, Icon or appName before Bind
        /// throws a NullReferenceException.
        /// </summary>
        public virtual string SharePop
        {
            get { return SharePopProperty.Value; }
            set { SharePopProperty.Value = value; }
        }
        public virtual Texture2D Icon
        {
            get { return IconProperty.Value; }
            set { IconProperty.Value = value; }
        }

        public virtual string appName
        {
            get { return appNameProperty.Value; }
            set { appNameProperty.Value = value; }
        }
        /// <summary>
        /// Command signals, also null until Bind; the view's Bind and Execute methods call into
        /// them.
        /// </summary>
        Signal<ShareQQCommand> _ShareQQ;

        Signal<ShareWXCommand> _ShareWX;

        Signal<ShareWEIBOCommand> _ShareWEIBO;

        Signal<ShareWXFriendCommand> _ShareWXFriend;

        Signal<PopCommand> _Pop;

        Signal<BackBtnCommand> _BackBtn;

        public virtual Signal<ShareQQCommand> ShareQQ
        {
            get { return _ShareQQ; }
            set { _ShareQQ = value; }
        }
        public virtual Signal<ShareWXCommand> ShareWX
        {
            get { return _ShareWX; }
            set { _ShareWX = value; }
        }
        public virtual Signal<ShareWEIBOCommand> ShareWEIBO
        {
            get { return _ShareWEIBO; }
            set { _ShareWEIBO = value; }
        }
        public virtual Signal<ShareWXFriendCommand> ShareWXFriend
        {
            get { return _ShareWXFriend; }
            set { _ShareWXFriend = value; }
        }
        public virtual Signal<PopCommand> Pop
        {
            get { return _Pop; }
            set { _Pop = value; }
        }
        public virtual Signal<BackBtnCommand> BackBtn
        {
            get { return _BackBtn; }
            set { _BackBtn = value; }
        }
        /// <summary>
        /// Creates each signal and property wrapper with this view model as owner. A second call
        /// replaces them, so subscribers of the old instances no longer see new commands or values.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // Command / Event Signals
            this.ShareQQ = new Signal<ShareQQCommand>(this);
            this.ShareWX = new Signal<ShareWXCommand>(this);
            this.ShareWEIBO = new Signal<ShareWEIBOCommand>(this);
            this.ShareWXFriend = new Signal<ShareWXFriendCommand>(this);
            this.Pop = new Signal<PopCommand>(this);
            this.BackBtn = new Signal<BackBtnCommand>(this);
            // Properties
            this._SharePopProperty = new P<string>(this, "SharePop");
            this._IconProperty = new P<Texture2D>(this, "Icon");
            this._appNameProperty = new P<string>(this, "appName");
        }
        /// <summary>
        /// Unlike the view's Execute methods, these push commands whose Sender is left unset.
        /// </summary>
        public virtual void ExecuteShareQQ() {
            this.ShareQQ.OnNext(new ShareQQCommand());
        }
        public virtual void ExecuteShareWX() {
            this.ShareWX.OnNext(new ShareWXCommand());
        }
        public virtual void ExecuteShareWEIBO() {
            this.ShareWEIBO.OnNext(new ShareWEIBOCommand());
        }
        public virtual void ExecuteShareWXFriend() {
            this.ShareWXFriend.OnNext(new ShareWXFriendCommand());
        }
        public virtual void ExecutePop() {
            this.Pop.OnNext(new PopCommand());
        }
        public virtual void ExecuteBackBtn() {
            this.BackBtn.OnNext(new BackBtnCommand());
        }
        /// <summary>
        /// Restores only SharePop and appName by key; Icon is neither read nor written, so it keeps
        /// its current value after a Read.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.SharePop = stream.DeserializeString("SharePop");
            this.appName = stream.DeserializeString("appName");
        }
        /// <summary>
        /// The keys must match those used in Read; renaming one side breaks loading of previously
        /// written data.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("SharePop", this.SharePop);
            stream.SerializeString("appName", this.appName);
        }
        /// <summary>
        /// Registers each signal under its name with ParameterType typeof(void), matching the
        /// parameterless Execute methods.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ShareQQ", this.ShareQQ) {ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("ShareWX", this.ShareWX) {ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("ShareWEIBO", this.ShareWEIBO) {ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("ShareWXFriend", this.ShareWXFriend) {ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("Pop", this.Pop) {ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("BackBtn", this.BackBtn) {ParameterType=typeof(void)});
        }
        /// <summary>
        /// Appends the three property wrappers, each with four false flags, after anything the base
        /// adds.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._SharePopProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._appNameProperty, false, false, false, false));
        }
    }

    /// <summary>
    /// Concrete view model, identical to its base apart from the constructor.
    /// </summary>
    public class ShareMainViewModel : ShareMainViewModelBase
    {
        public ShareMainViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
