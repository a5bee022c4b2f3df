/*
 * View model base for user settings: it holds a WechatUiModel object, two boolean flags for sound
 * effects and shaking, and one signal per flag. The constructor creates the model, but the flag
 * properties and signals only exist after Bind, so the bool accessors and Execute methods need
 * Bind to have run. Read and Write persist the model as a JSON string through Newtonsoft.Json and
 * the two flags as booleans, under three keys in the same order. FillCommands and FillProperties
 * list the two signals and the three properties for the framework.
 */
using System.Collections.Generic;
using uFrame.MVVM;

namespace TaldeTec
{
    public partial class UserSettingViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {

        /// <summary>
        /// 微信Model
        /// </summary>
        private WechatUiModel _Model;

        /// <summary>
        /// 是否启用音效
        /// </summary>
        private uFrame.MVVM.ViewModels.P<bool> _EnableSoundEffectProperty;

        /// <summary>
        /// 是否启用震动
        /// </summary>
        private uFrame.MVVM.ViewModels.P<bool> _EnableShakeProperty;

        /// <summary>
        /// 设置启用音效
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<SetEnableSoundEffectCommand> _SetEnableSoundEffect;

        /// <summary>
        /// 设置启用震动
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<SetEnableShakeCommand> _SetEnableShake;

        public UserSettingViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
            // The model is created here and not in Bind, so it is already non-null right after
            // construction.
            _Model = new WechatUiModel();
        }

        /// <summary>
        /// 微信Model
        /// </summary>
        public virtual WechatUiModel Model
        {
            get
            {
                return _Model;
            }
            set
            {
                // The setter accepts null; Write then stores the JSON text null, and Read turns
                // that back into a null Model.
                _Model = value;
            }
        }

        /// <summary>
        /// 是否启用音效
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<bool> EnableSoundEffectProperty
        {
            get
            {
                return _EnableSoundEffectProperty;
            }
            set
            {
                _EnableSoundEffectProperty = value;
            }
        }

        /// <summary>
        /// 是否启用音效
        /// </summary>
        public virtual bool EnableSoundEffect
        {
            get
            {
                // Reads through EnableSoundEffectProperty, which stays null until Bind assigns it.
                return EnableSoundEffectProperty.Value;
            }
            set
            {
                EnableSoundEffectProperty.Value = value;
            }
        }

        /// <summary>
        /// 是否启用震动
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<bool> EnableShakeProperty
        {
            get
            {
                return _EnableShakeProperty;
            }
            set
            {
                _EnableShakeProperty = value;
            }
        }

        /// <summary>
        /// 是否启用震动
        /// </summary>
        public virtual bool EnableShake
        {
            get
            {
                // Reads through EnableShakeProperty, which stays null until Bind assigns it.
                return EnableShakeProperty.Value;
            }
            set
            {
                EnableShakeProperty.Value = value;
            }
        }

        /// <summary>
        /// 设置启用音效
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.Signal<SetEnableSoundEffectCommand> SetEnableSoundEffect
        {
            get
            {
                return _SetEnableSoundEffect;
            }
            set
            {
                _SetEnableSoundEffect = value;
            }
        }

        /// <summary>
        /// 设置启用震动
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.Signal<SetEnableShakeCommand> SetEnableShake
        {
            get
            {
                return _SetEnableShake;
            }
            set
            {
                _SetEnableShake = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // Signals and properties are created here, so the Execute methods and the bool
            // accessors work only after Bind has run.
            SetEnableSoundEffect = new uFrame.MVVM.ViewModels.Signal<SetEnableSoundEffectCommand>(this);
            _EnableSoundEffectProperty = new uFrame.MVVM.ViewModels.P<bool>(
                                    this as uFrame.MVVM.ViewModels.ViewModel, "EnableSoundEffect");
            SetEnableShake = new uFrame.MVVM.ViewModels.Signal<SetEnableShakeCommand>(this);
            _EnableShakeProperty = new uFrame.MVVM.ViewModels.P<bool>(
                                    this as uFrame.MVVM.ViewModels.ViewModel, "EnableShake");
        }

        /// <summary>
        /// 设置启用音效
        /// </summary>
        public virtual void ExecuteSetEnableSoundEffect()
        {
            // Sent with no Sender, so the controller's handler casts null and the hook receives
            // null.
            SetEnableSoundEffect.OnNext(new SetEnableSoundEffectCommand
                                        {
                                        });
        }

        /// <summary>
        /// 设置启用震动
        /// </summary>
        public virtual void ExecuteSetEnableShake()
        {
            SetEnableShake.OnNext(new SetEnableShakeCommand
                                  {
                                  });
        }

        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            var Model_data = stream.DeserializeString("Model");
            // The stored JSON string replaces the Model that the constructor created.
            Model = Newtonsoft.Json.JsonConvert.DeserializeObject<WechatUiModel>(Model_data);
            // These assignments go through the bool setters, so Bind must run before Read.
            EnableSoundEffect = stream.DeserializeBool("EnableSoundEffect");
            EnableShake = stream.DeserializeBool("EnableShake");
        }

        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            // The whole model is stored as one JSON string under the key Model, which Read parses
            // back with Newtonsoft.Json.
            var Model_data = Newtonsoft.Json.JsonConvert.SerializeObject(Model);
            stream.SerializeString("Model", Model_data);
            stream.SerializeBool("EnableSoundEffect", EnableSoundEffect);
            stream.SerializeBool("EnableShake", EnableShake);
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("SetEnableSoundEffect", SetEnableSoundEffect)
                     {
                         ParameterType = typeof(void)
                     });
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("SetEnableShake", SetEnableShake)
                     {
                         ParameterType = typeof(void)
                     });
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Model is listed by its name, because it is a plain property with no wrapper like the
            // two flags have.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo("Model", true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_EnableSoundEffectProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_EnableShakeProperty, false, false, false, false));
        }
    }
}
