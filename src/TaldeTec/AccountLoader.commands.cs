/*
 * Declares empty command message types and two view-model bases, one for logging in with a phone
 * number and SMS code and one for third-party login, plus thin concrete subclasses that add only
 * constructors. Each base creates its `Signal` objects (and, for the code login, its `P<string>`
 * properties) inside `Bind`, so they stay null until `Bind` has run. Each `Execute...` method
 * pushes a new, empty command through the matching signal. `Read` and `Write` persist `Username`
 * and `Code` under string keys. `FillCommands` and `FillProperties` describe the same members to
 * uFrame, with every command declared as taking no parameter.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// The command types carry no data of their own, so only the signal a command travels through
    /// tells listeners which action was requested.
    /// </summary>
    public class LogoutCommand : ViewModelCommand
    {

    }

    public class LoginWXCommand : ViewModelCommand
    {

    }

    public class GetCodeCommand : ViewModelCommand
    {

    }

    public class LoginCommand : ViewModelCommand
    {

    }

    public class LoginByCodeCommand : ViewModelCommand
    {

    }

    public class LoginWEIBOCommand : ViewModelCommand
    {

    }

    public class LoginQQCommand : ViewModelCommand
    {

    }

    public class LoginByCodeViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        /// <summary>
        /// These backing fields stay null until `Bind` assigns them. The `Username` and `Code`
        /// wrappers dereference them, so reading or writing those wrappers before `Bind` throws a
        /// `NullReferenceException`.
        /// </summary>
        private P<string> _UsernameProperty;

        private P<string> _CodeProperty;

        private Signal<GetCodeCommand> _GetCode;

        private Signal<LoginByCodeCommand> _LoginByCode;

        public LoginByCodeViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        /// <summary>
        /// 账号（ID）
        /// </summary>
        public virtual P<string> UsernameProperty
        {
            get
            {
                return _UsernameProperty;
            }
            set
            {
                _UsernameProperty = value;
            }
        }

        /// <summary>
        /// 验证码
        /// </summary>
        public virtual P<string> CodeProperty
        {
            get
            {
                return _CodeProperty;
            }
            set
            {
                _CodeProperty = value;
            }
        }

        /// <summary>
        /// 账号（ID）
        /// </summary>
        public virtual string Username
        {
            get
            {
                return UsernameProperty.Value;
            }
            set
            {
                UsernameProperty.Value = value;
            }
        }

        /// <summary>
        /// 验证码
        /// </summary>
        public virtual string Code
        {
            get
            {
                return CodeProperty.Value;
            }
            set
            {
                CodeProperty.Value = value;
            }
        }

        public virtual Signal<GetCodeCommand> GetCode
        {
            get
            {
                return _GetCode;
            }
            set
            {
                _GetCode = value;
            }
        }

        public virtual Signal<LoginByCodeCommand> LoginByCode
        {
            get
            {
                return _LoginByCode;
            }
            set
            {
                _LoginByCode = value;
            }
        }

        /// <summary>
        /// `base.Bind` runs first, and the signals and properties are created afterwards. The names
        /// "Username" and "Code" given to each `P&lt;string&gt;` match the keys used by `Read` and
        /// `Write`.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Commands
            GetCode = new Signal<GetCodeCommand>(this);
            LoginByCode = new Signal<LoginByCodeCommand>(this);
            // Properties
            this._UsernameProperty = new P<string>(this, "Username");
            this._CodeProperty = new P<string>(this, "Code");
        }

        public virtual void ExecuteGetCode()
        {
            // This method leaves `Sender` unset. `GetCodeButtonBase` sends through the same signal
            // but fills `Sender` with the view model first.
            GetCode.OnNext(new GetCodeCommand());
        }

        public virtual void ExecuteLoginByCode()
        {
            LoginByCode.OnNext(new LoginByCodeCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The keys must match those in `Write`. Assigning through `Username` and `Code` stores
            // into the `P<string>` values, so `Bind` must already have run.
            this.Username = stream.DeserializeString("Username");
            this.Code = stream.DeserializeString("Code");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Username", this.Username);
            stream.SerializeString("Code", this.Code);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // A `ParameterType` of `typeof(void)` declares the command as taking no argument,
            // matching the parameterless `Execute` methods.
            list.Add(new ViewModelCommandInfo("GetCode", this.GetCode)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("LoginByCode", this.LoginByCode)
                    {
                        ParameterType = typeof(void),
                    });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_UsernameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CodeProperty, false, false, false, false));
        }
    }

    public class CommandsCommand : ViewModelCommand
    {

    }

    /// <summary>
    /// Unlike the command types above, these four classes do not derive from `ViewModelCommand`.
    /// </summary>
    public class forbidActionCommand
    {

    }

    public class LoginWEBOCommand
    {

    }

    public class StartActionCommand
    {

    }

    public class VerifyCommand
    {

    }

    /// <summary>
    /// This base holds only the three third-party login signals and no properties, so `Read`,
    /// `Write` and `FillProperties` add nothing beyond the base class.
    /// </summary>
    public class ThirdLoginViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        private Signal<LoginWXCommand> _LoginWX;

        private Signal<LoginWEIBOCommand> _LoginWEIBO;

        private Signal<LoginQQCommand> _LoginQQ;

        public ThirdLoginViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual Signal<LoginWXCommand> LoginWX
        {
            get
            {
                return _LoginWX;
            }
            set
            {
                _LoginWX = value;
            }
        }

        public virtual Signal<LoginWEIBOCommand> LoginWEIBO
        {
            get
            {
                return _LoginWEIBO;
            }
            set
            {
                _LoginWEIBO = value;
            }
        }

        public virtual Signal<LoginQQCommand> LoginQQ
        {
            get
            {
                return _LoginQQ;
            }
            set
            {
                _LoginQQ = value;
            }
        }

        /// <summary>
        /// The signals exist only after this runs. Calling an `Execute...` method earlier
        /// dereferences a null signal.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Commands
            LoginWX = new Signal<LoginWXCommand>(this);
            LoginWEIBO = new Signal<LoginWEIBOCommand>(this);
            LoginQQ = new Signal<LoginQQCommand>(this);
        }

        public virtual void ExecuteLoginWX()
        {
            LoginWX.OnNext(new LoginWXCommand());
        }

        public virtual void ExecuteLoginWEIBO()
        {
            LoginWEIBO.OnNext(new LoginWEIBOCommand());
        }

        public virtual void ExecuteLoginQQ()
        {
            LoginQQ.OnNext(new LoginQQCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // The registered command names are the same as the signal property names.
            list.Add(new ViewModelCommandInfo("LoginWX", this.LoginWX)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("LoginWEIBO", this.LoginWEIBO)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("LoginQQ", this.LoginQQ)
                    {
                        ParameterType = typeof(void),
                    });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }

}

namespace TaldeTec
{
    /// <summary>
    /// `AccountLoaderBase.Load` registers a `ViewModelManager` for this type and for the other
    /// concrete view models below.
    /// </summary>
    public class LoginByCodeViewModel : LoginByCodeViewModelBase
    {
        public LoginByCodeViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}

namespace TaldeTec
{

    public class LoginViewModel : LoginViewModelBase
    {
        public LoginViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}

namespace TaldeTec
{

    public class LogoutViewModel : LogoutViewModelBase
    {
        public LogoutViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}

namespace TaldeTec
{

    public class ThirdLoginViewModel : ThirdLoginViewModelBase
    {
        public ThirdLoginViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
