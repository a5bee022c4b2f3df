/*
 * Defines two view models. The login one holds username and password as observable properties plus
 * a Login signal; the logout one holds only a Logout signal. Bind creates the signals and property
 * objects, so the wrapper getters and setters throw until Bind has run. Read and Write save
 * username and password under fixed keys, and the Fill methods describe the commands and
 * properties to the framework.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// 账号密码登录
    /// </summary>
    public class LoginViewModelBase : ViewModel
    {
        private P<string> _UsernameProperty;

        private P<string> _PasswordProperty;

        private Signal<LoginCommand> _Login;

        public LoginViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> UsernameProperty
        {
            get { return _UsernameProperty; }
            set { _UsernameProperty = value; }
        }

        public virtual P<string> PasswordProperty
        {
            get { return _PasswordProperty; }
            set { _PasswordProperty = value; }
        }

        /// <summary>
        /// Reads and writes go through the property object, so setting Username notifies that
        /// property's observers.
        /// </summary>
        public virtual string Username
        {
            get { return UsernameProperty.Value; }
            set { UsernameProperty.Value = value; }
        }

        public virtual string Password
        {
            get { return PasswordProperty.Value; }
            set { PasswordProperty.Value = value; }
        }

        public virtual Signal<LoginCommand> Login
        {
            get { return _Login; }
            set { _Login = value; }
        }

        public override void Bind()
        {
            base.Bind();
            Login = new Signal<LoginCommand>(this);
            _UsernameProperty = new P<string>(this, "Username");
            _PasswordProperty = new P<string>(this, "Password");
        }

        public virtual void ExecuteLogin()
        {
            // Sends a new, empty command through the signal; LoginController receives it once
            // Initialize has set the signal's action to LoginHandler.
            Login.OnNext(new LoginCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            Username = stream.DeserializeString("Username");
            // Read uses the setters, so Bind must have run first or the property objects are null;
            // the keys are the same as in Write.
            Password = stream.DeserializeString("Password");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Username", Username);
            stream.SerializeString("Password", Password);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Listed with no parameter type, matching the parameterless ExecuteLogin.
            list.Add(new ViewModelCommandInfo("Login", Login) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_UsernameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PasswordProperty, false, false, false, false));
        }
    }

    /// <summary>
    /// 退出登录
    /// </summary>
    public class LogoutViewModelBase : ViewModel
    {
        private Signal<LogoutCommand> _Logout;

        public LogoutViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual Signal<LogoutCommand> Logout
        {
            get { return _Logout; }
            set { _Logout = value; }
        }

        public override void Bind()
        {
            base.Bind();
            // The logout model has no properties, so Bind creates only the signal and Read and
            // Write are not overridden.
            Logout = new Signal<LogoutCommand>(this);
        }

        public virtual void ExecuteLogout()
        {
            Logout.OnNext(new LogoutCommand());
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("Logout", Logout) { ParameterType = typeof(void) });
        }
    }
}
