/*
 * Declares the login-related event types, a loader that registers view-model managers, controllers
 * and `UserService`, and a button that requests an SMS code and then counts down 60 seconds.
 * `LoginEventBase` round-trips `Code`, `IsSuccess` and `Method` through uFrame's JSON classes.
 * `AccountLoaderBase.Load` gives each of four view-model types a manager and registers a
 * controller that the container creates lazily when none was injected; `AccountLoader` then adds
 * `UserService`. `GetCodeButton` works per frame: `Update` recomputes the remaining seconds, the
 * label and whether the button is clickable. A click validates the number, asks `UserService`
 * whether the server answers, sends `GetCode` through the view model's signal and starts the
 * countdown.
 */
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace TaldeTec
{
    /// <summary>
    /// `Serialize` always writes all three fields. `Deserialize` overwrites only the fields whose
    /// key is present in the JSON, so `{"Code":5}` sets `Code` to 5 and leaves `IsSuccess` and
    /// `Method` as they were.
    /// </summary>
    public class LoginEventBase : uFrame.MVVM.IJSonSerializable
    {
        private int _Code;

        private bool _IsSuccess;

        private int _Method;

        public int Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }

        public bool IsSuccess
        {
            get
            {
                return _IsSuccess;
            }
            set
            {
                _IsSuccess = value;
            }
        }

        public int Method
        {
            get
            {
                return _Method;
            }
            set
            {
                _Method = value;
            }
        }

        public virtual string Serialize()
        {
            var r = new uFrame.Json.JSONClass();
            r.Add("Code", new uFrame.Json.JSONData(this.Code));
            r.Add("IsSuccess", new uFrame.Json.JSONData(this.IsSuccess));
            r.Add("Method", new uFrame.Json.JSONData(this.Method));
            return r.ToString();
        }

        public virtual void Deserialize(string json)
        {
            var node = uFrame.Json.JSON.Parse(json);

            if (node["Code"] != null)
            {
                this.Code = node["Code"].AsInt;
            }
            if (node["IsSuccess"] != null)
            {
                this.IsSuccess = node["IsSuccess"].AsBool;
            }
            if (node["Method"] != null)
            {
                this.Method = node["Method"].AsInt;
            }
        }
    }

    public class LoginAgreeEvent 
    {
        public bool IsAgree { get; set; }
    }

    public class LoginAnimaEndEvent
    {
    }

    public class LoginEvent : LoginEventBase
    {
    }

    public class LogoutEvent 
    {
    }

    /// <summary>
    /// The result flag is passed in once through the constructor; `UpdatePasswordEvent` below has
    /// the same shape.
    /// </summary>
    public class SetPasswordEvent
    {
        public bool IsSuccess { get; set; }

        public SetPasswordEvent(bool isSuccess)
        {
            this.IsSuccess = isSuccess;
        }
    }

    public class UpdatePasswordEvent
    {
        public bool IsSuccess { get; set; }

        public UpdatePasswordEvent(bool isSuccess)
        {
            this.IsSuccess = isSuccess;
        }
    }
}

namespace TaldeTec
{
    using System;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;

    public class AccountLoaderBase : SystemLoader
    {

        private LoginController _LoginController;

        private ThirdLoginController _ThirdLoginController;

        private LogoutController _LogoutController;

        private LoginByCodeController _LoginByCodeController;

        /// <summary>
        /// The getter creates the controller through the container only when nothing was injected
        /// or set. `Load` therefore registers either the injected instance or a freshly created
        /// one. The three properties below follow the same pattern.
        /// </summary>
        [Inject]
        public virtual LoginController LoginController
        {
            get
            {
                if (_LoginController == null)
                {
                    _LoginController = Container.CreateInstance(typeof(LoginController)) as LoginController;
                }
                return _LoginController;
            }
            set
            {
                _LoginController = value;
            }
        }

        [Inject]
        public virtual ThirdLoginController ThirdLoginController
        {
            get
            {
                if (_ThirdLoginController == null)
                {
                    _ThirdLoginController = Container.CreateInstance(typeof(ThirdLoginController)) as ThirdLoginController;
                }
                return _ThirdLoginController;
            }
            set
            {
                _ThirdLoginController = value;
            }
        }

        [Inject]
        public virtual LogoutController LogoutController
        {
            get
            {
                if (_LogoutController == null)
                {
                    _LogoutController = Container.CreateInstance(typeof(LogoutController)) as LogoutController;
                }
                return _LogoutController;
            }
            set
            {
                _LogoutController = value;
            }
        }

        [Inject]
        public virtual LoginByCodeController LoginByCodeController
        {
            get
            {
                if (_LoginByCodeController == null)
                {
                    _LoginByCodeController = Container.CreateInstance(typeof(LoginByCodeController)) as LoginByCodeController;
                }
                return _LoginByCodeController;
            }
            set
            {
                _LoginByCodeController = value;
            }
        }


        /// <summary>
        /// For each view-model type, a new `ViewModelManager` is registered and then the
        /// controller. Reading `this.LoginController` and the others triggers their lazy creation
        /// if needed.
        /// </summary>
        public override void Load()
        {

            Container.RegisterViewModelManager<LoginViewModel>(new ViewModelManager<LoginViewModel>());

            Container.RegisterController<LoginController>(this.LoginController);

            Container.RegisterViewModelManager<ThirdLoginViewModel>(new ViewModelManager<ThirdLoginViewModel>());

            Container.RegisterController<ThirdLoginController>(this.ThirdLoginController);

            Container.RegisterViewModelManager<LogoutViewModel>(new ViewModelManager<LogoutViewModel>());

            Container.RegisterController<LogoutController>(this.LogoutController);

            Container.RegisterViewModelManager<LoginByCodeViewModel>(new ViewModelManager<LoginByCodeViewModel>());

            Container.RegisterController<LoginByCodeController>(this.LoginByCodeController);

        }
    }
}

namespace TaldeTec
{
    using System;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;

    /// <summary>
    /// 账户加载类
    /// </summary>
    public class AccountLoader : AccountLoaderBase
    {

        public override void Load()
        {
            base.Load();
            // `UserService` is registered after the base registrations, with a new instance
            // created on each call to `Load`.
            Container.RegisterService(new UserService());
        }
    }
}

namespace TaldeTec
{
    using FensaBex.Common;
    using System;
    using UnityEngine;
    using UnityEngine.Events;
    using uFrame.IOC;
    using uFrame.Kernel;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using System.Text.RegularExpressions;


    /// <summary>
    /// The view model is fetched on every access by casting `View.ViewModelObject`. That cast
    /// throws if the owning view is bound to a view model of another type.
    /// </summary>
    public class GetCodeButtonBase : ViewComponent
    {
        public virtual LoginByCodeViewModel LoginByCode
        {
            get
            {
                return (TaldeTec.LoginByCodeViewModel)View.ViewModelObject;
            }
        }

        public virtual void ExecuteGetCode()
        {
            // The parameterless overloads build a new command with `Sender` set to the view model.
            // The overloads that take a command overwrite any `Sender` it already had before
            // sending it.
            LoginByCode.GetCode.OnNext(new GetCodeCommand() { Sender = this.LoginByCode });
        }

        public virtual void ExecuteLoginByCode()
        {
            LoginByCode.LoginByCode.OnNext(new LoginByCodeCommand() { Sender = this.LoginByCode });
        }

        public virtual void ExecuteGetCode(GetCodeCommand command)
        {
            command.Sender = this.LoginByCode;
            LoginByCode.GetCode.OnNext(command);
        }

        public virtual void ExecuteLoginByCode(LoginByCodeCommand command)
        {
            command.Sender = this.LoginByCode;
            LoginByCode.LoginByCode.OnNext(command);
        }
    }
}

namespace TaldeTec
{
    using FensaBex.Common;
    using System;
    using UnityEngine;
    using UnityEngine.Events;
    using uFrame.IOC;
    using uFrame.Kernel;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using System.Text.RegularExpressions;
    using UnityEngine.SceneManagement;

    /// <summary>
    ///  验证码button
    /// </summary>
    public class GetCodeButton : GetCodeButtonBase
    {
       /// <summary>
       /// `isReady` means no countdown is running. Setting `startTime` to -10000 in `Awake` makes
       /// the elapsed time far exceed 60, so the first `Update` shows no countdown.
       /// </summary>
       bool isReady;
       float startTime;
       public QtButton QtButton;
        /// <summary>
        /// 暂停时间
        /// </summary>
        private long pauseTime;
        /// <summary>
        /// 间隔时间
        /// </summary>
        private long pauseIntervalTime;
        public override void Awake()
        {
            base.Awake();
            // `OnDestroy` removes this handler again, so both methods need `QtButton` to be
            // assigned.
            QtButton.OnClick += OnClick;
            startTime = -10000;
            isReady = true;
        }

        private void OnDestroy()
        {
            QtButton.OnClick -= OnClick;
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Update()
        {
            // Remaining seconds are 60 minus the elapsed game time minus the accumulated pause
            // interval. For example, with `startTime` at 100, `Time.time` at 130 and
            // `pauseIntervalTime` at 5, the result is 25, and the label shows 25 after
            // `CeilToInt`.
            float time = 60.0f - (Time.time - startTime) - pauseIntervalTime;
            if (time > 0)
            {
                QtButton.Text.text = string.Format("再次发送({0})", Mathf.CeilToInt(time));
            }
            else
            {
                // Only the first frame after the countdown expires flips `isReady` and resets the
                // label; later frames change nothing.
                if (!isReady)
                {
                    isReady = true;
                    QtButton.Text.text = "再次发送";
                }
            }
            // This is re-evaluated every frame. The `IsNullOrEmpty` check runs first, which keeps
            // a null username from reaching `Regex.IsMatch`, because that method throws on null
            // input.
            SetActive(isReady && !string.IsNullOrEmpty(LoginByCode.Username) && VerifyCellphoneNum(LoginByCode.Username));
        }


        //app暂停
        public void OnApplicationPause(bool pause)
        {
            // Pausing stores a timestamp. Resuming adds the time spent paused to
            // `pauseIntervalTime`, which `Update` subtracts, so the remaining countdown drops by
            // that amount. `GetCode` and `StartCountdown` reset the accumulated value to 0.
            if (pause)
            {
                pauseTime = TimeCycle.ConvertDateTimeToShortLong(System.DateTime.Now);
            }
            else
            {
                pauseIntervalTime += TimeCycle.ConvertDateTimeToShortLong(System.DateTime.Now) - pauseTime;
            }
        }

        /// <summary>
        /// 点击可能条件
        /// </summary>
        /// <returns></returns>
        protected virtual bool ClickableCondition()
        {
            // The checks run in order. An empty number fails silently, an invalid number fails
            // with a toast, and a running countdown fails silently.
            string currentPhoneNumber = LoginByCode.Username;
            if (string.IsNullOrEmpty(currentPhoneNumber))
            {
                return false;
            }
            if (!VerifyCellphoneNum(currentPhoneNumber))
            {
                TipManager.Instance.Toast("手机号码输入不符合规范");
                return false;
            }
            if (!isReady)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 点击事件
        /// </summary>
        protected virtual void ClickAction()
        {
            GetCode();
        }

        /// <summary>
        /// 点击获取验证码
        /// </summary>
        private async void GetCode()
        {
            // If the reachability check fails, the method returns before `StartCountdown`, so the
            // button stays ready for another try. The request itself goes out through the
            // `GetCode` signal rather than through a direct call to `UserService`.
            pauseIntervalTime = 0;
            if (!await UserService.Instance.IsClient())
            {
                TipManager.Instance.Toast("网络连接异常");
                return;
            }
            ExecuteGetCode();
            TipManager.Instance.Toast("验证码已发送.");
            StartCountdown();
        }

        private void SetActive(bool isActive)
        {
            QtButton.IsActive = isActive;
        }

        /// <summary>
        /// 设置按钮事件
        /// </summary>
        /// <param name="go"></param>
        /// <param name="isActive"></param>
        public void OnClick(GameObject go, bool isActive)
        {
            //只有间隔是60秒以上的情况下，才允许按下发送按钮
            if (isActive)
            {
                // Clicks arrive with the button's active flag, so clicks made while
                // `SetActive(false)` is in effect are ignored.
                if (ClickableCondition())
                {
                    ClickAction();
                }
            }
        }
        /// <summary>
        /// 开始倒计时
        /// </summary>
        private void StartCountdown()
        {
            // After this runs, `Update` counts down from 60 and keeps the button inactive until
            // the countdown reaches 0.
            pauseIntervalTime = 0;
            startTime = Time.time;
            isReady = false;
            SetActive(false);
        }

        /// <summary>
        /// 验证用户输入的手机号码
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool VerifyCellphoneNum(string input)
        {
            // The pattern comes from `GeneralText.Begin_mobile_phone`. `Regex.IsMatch` succeeds on
            // a match anywhere in the input unless the pattern itself is anchored.
            return (Regex.IsMatch(input, GeneralText.Begin_mobile_phone));
        }
    }
}
