/*
 * View model base for two boolean settings, EnableShake and EnableSoundEffect, each held in an
 * observable property, with one parameterless command signal for setting each of them. Bind
 * creates the signals and the properties, and the wrapper properties, Execute methods and Read all
 * need these to exist first. Read and Write persist both flags under the keys EnableShake and
 * EnableSoundEffect. FillCommands and FillProperties register the same members with the MVVM
 * framework.
 */
using System.Collections.Generic;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UniRx;
using TaldeTec;
using UnityEngine.Assertions.Must;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Unity.Services;
using uFrame.Services;
using uFrame.Unity;
using uFrame.Json.Collections;
using uFrame.Json;


namespace TaldeTec {
    public class UserSettingViewModelBase : ViewModel {
        private P<bool> _EnableShakeProperty;

        private P<bool> _EnableSoundEffectProperty;

        private Signal<SetEnableSoundEffectCommand> _SetEnableSoundEffect;
        private Signal<SetEnableShakeCommand> _SetEnableShake;

        public UserSettingViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }

        public virtual P<bool> EnableShakeProperty {
            get { return _EnableShakeProperty; }
            set { _EnableShakeProperty = value; }
        }

        public virtual P<bool> EnableSoundEffectProperty {
            get { return _EnableSoundEffectProperty; }
            set { _EnableSoundEffectProperty = value; }
        }

        /// <summary>
        /// Reading or writing this before Bind throws NullReferenceException, because the backing
        /// P&lt;bool&gt; is still null.
        /// </summary>
        public virtual bool EnableShake {
            get { return EnableShakeProperty.Value; }
            set { EnableShakeProperty.Value = value; }
        }

        public virtual bool EnableSoundEffect {
            get { return EnableSoundEffectProperty.Value; }
            set { EnableSoundEffectProperty.Value = value; }
        }

        public virtual Signal<SetEnableSoundEffectCommand> SetEnableSoundEffect {
            get { return _SetEnableSoundEffect; }
            set { _SetEnableSoundEffect = value; }
        }

        public virtual Signal<SetEnableShakeCommand> SetEnableShake {
            get { return _SetEnableShake; }
            set { _SetEnableShake = value; }
        }

        public override void Bind() {
            base.Bind();

            // Signals are created before the properties here, but nothing in Bind depends on that
            // order.
            SetEnableSoundEffect = new Signal<SetEnableSoundEffectCommand>(this);
            SetEnableShake = new Signal<SetEnableShakeCommand>(this);
            _EnableShakeProperty = new P<bool>(this, @"EnableShake");
            _EnableSoundEffectProperty = new P<bool>(this, @"EnableSoundEffect");
        }

        public virtual void ExecuteSetEnableSoundEffect() {
            // The command carries no value, so this call does not pass the new setting along with
            // it.
            SetEnableSoundEffect.OnNext(new SetEnableSoundEffectCommand() {});
        }

        public virtual void ExecuteSetEnableShake() {
            SetEnableShake.OnNext(new SetEnableShakeCommand() {});
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Read assigns through the wrapper properties, so restored values go through the
            // observable properties' setters, and Bind must already have run.
            EnableShake = stream.DeserializeBool(@"EnableShake");
            EnableSoundEffect = stream.DeserializeBool(@"EnableSoundEffect");
        }

        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // These keys must stay identical to those used in Read, or saved values will not be
            // found when loading.
            stream.SerializeBool(@"EnableShake", EnableShake);
            stream.SerializeBool(@"EnableSoundEffect", EnableSoundEffect);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo(@"SetEnableSoundEffect", SetEnableSoundEffect) {ParameterType = typeof (void),});
            list.Add(new ViewModelCommandInfo(@"SetEnableShake", SetEnableShake) {ParameterType = typeof (void),});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Properties are registered through their backing fields, which Bind must already have
            // set.
            list.Add(new ViewModelPropertyInfo(_EnableShakeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_EnableSoundEffectProperty, false, false, false, false));
        }
    }
}
