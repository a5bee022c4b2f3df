/*
 * Keeps the player's three volume values and the shake switch as observable properties, with one
 * parameterless signal for each setting. Bind must run first, since it creates every signal and
 * property object that the wrappers, Read, Write and the Fill methods use. The Execute methods
 * create each command without setting any field. Read and Write use the same four keys, so
 * settings written to a stream come back into the same properties.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    /// <summary>
    /// Volumes of music, voice and background music and the shake switch, with the commands that
    /// set them.
    /// </summary>
    public class PlayerSettingGuiViewModelBase : ViewModel {
        private P<float> _BackMusicValueProperty;

        private P<float> _MusicValueProperty;

        private P<float> _VoiceValueProperty;

        private P<bool> _EnableShakeProperty;

        private Signal<SetBackMusicValueCommand> _SetBackMusicValue;

        private Signal<SetMusicValueCommand> _SetMusicValue;

        private Signal<SetVoiceValueCommand> _SetVoiceValue;

        /// <summary>
        /// Command for the shake switch; like the three volume commands, it has a matching Execute
        /// method and command-info entry.
        /// </summary>
        private Signal<SetEnableShakeCommand> _SetEnableShake;

        public PlayerSettingGuiViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }

        public virtual P<float> BackMusicValueProperty {
            get { return _BackMusicValueProperty; }
            set { _BackMusicValueProperty = value; }
        }

        public virtual P<float> MusicValueProperty {
            get { return _MusicValueProperty; }
            set { _MusicValueProperty = value; }
        }

        public virtual P<float> VoiceValueProperty {
            get { return _VoiceValueProperty; }
            set { _VoiceValueProperty = value; }
        }

        public virtual P<bool> EnableShakeProperty {
            get { return _EnableShakeProperty; }
            set { _EnableShakeProperty = value; }
        }

        /// <summary>
        /// Each plain property reads and writes through its property object, so setting one
        /// notifies that property's subscribers and throws before Bind.
        /// </summary>
        public virtual float BackMusicValue {
            get { return BackMusicValueProperty.Value; }
            set { BackMusicValueProperty.Value = value; }
        }

        public virtual float MusicValue {
            get { return MusicValueProperty.Value; }
            set { MusicValueProperty.Value = value; }
        }

        public virtual float VoiceValue {
            get { return VoiceValueProperty.Value; }
            set { VoiceValueProperty.Value = value; }
        }

        public virtual bool EnableShake {
            get { return EnableShakeProperty.Value; }
            set { EnableShakeProperty.Value = value; }
        }

        public virtual Signal<SetBackMusicValueCommand> SetBackMusicValue {
            get { return _SetBackMusicValue; }
            set { _SetBackMusicValue = value; }
        }

        public virtual Signal<SetMusicValueCommand> SetMusicValue {
            get { return _SetMusicValue; }
            set { _SetMusicValue = value; }
        }

        public virtual Signal<SetVoiceValueCommand> SetVoiceValue {
            get { return _SetVoiceValue; }
            set { _SetVoiceValue = value; }
        }

        public virtual Signal<SetEnableShakeCommand> SetEnableShake {
            get { return _SetEnableShake; }
            set { _SetEnableShake = value; }
        }

        public override void Bind() {
            base.Bind();
            // Bind assigns new objects, replacing any signal or property object set earlier
            // through the virtual setters.
            SetBackMusicValue = new Signal<SetBackMusicValueCommand>(this);
            SetMusicValue = new Signal<SetMusicValueCommand>(this);
            SetVoiceValue = new Signal<SetVoiceValueCommand>(this);
            SetEnableShake = new Signal<SetEnableShakeCommand>(this);
            // These name strings match the wrapper property names and the keys used by Read and
            // Write.
            _BackMusicValueProperty = new P<float>(this, @"BackMusicValue");
            _MusicValueProperty = new P<float>(this, @"MusicValue");
            _VoiceValueProperty = new P<float>(this, @"VoiceValue");
            _EnableShakeProperty = new P<bool>(this, @"EnableShake");
        }

        public virtual void ExecuteSetBackMusicValue() {
            // Each Execute method sends a fresh, empty command; if a controller has set the
            // signal's action, that action receives it.
            SetBackMusicValue.OnNext(new SetBackMusicValueCommand() {});
        }

        public virtual void ExecuteSetMusicValue() {
            SetMusicValue.OnNext(new SetMusicValueCommand() {});
        }

        public virtual void ExecuteSetVoiceValue() {
            SetVoiceValue.OnNext(new SetVoiceValueCommand() {});
        }

        public virtual void ExecuteSetEnableShake() {
            SetEnableShake.OnNext(new SetEnableShakeCommand() {});
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Uses the same keys in the same order as Write. Setting through the wrappers notifies
            // each property's observers.
            BackMusicValue = stream.DeserializeFloat(@"BackMusicValue");
            MusicValue = stream.DeserializeFloat(@"MusicValue");
            VoiceValue = stream.DeserializeFloat(@"VoiceValue");
            // The shake switch uses the bool reader and writer, while the three volumes use float.
            EnableShake = stream.DeserializeBool(@"EnableShake");
        }

        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // Writes the current property values; Bind must have run, or reading them throws.
            stream.SerializeFloat(@"BackMusicValue", BackMusicValue);
            stream.SerializeFloat(@"MusicValue", MusicValue);
            stream.SerializeFloat(@"VoiceValue", VoiceValue);
            stream.SerializeBool(@"EnableShake", EnableShake);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Each command is listed with no parameter type, matching the parameterless Execute
            // methods.
            list.Add(new ViewModelCommandInfo(@"SetBackMusicValue", SetBackMusicValue) {ParameterType = typeof (void),});
            list.Add(new ViewModelCommandInfo(@"SetMusicValue", SetMusicValue) {ParameterType = typeof (void),});
            list.Add(new ViewModelCommandInfo(@"SetVoiceValue", SetVoiceValue) {ParameterType = typeof (void),});
            list.Add(new ViewModelCommandInfo(@"SetEnableShake", SetEnableShake) {ParameterType = typeof (void),});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All four settings are listed with the same four false flags as the other view models
            // in this code.
            list.Add(new ViewModelPropertyInfo(_BackMusicValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MusicValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_VoiceValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_EnableShakeProperty, false, false, false, false));
        }
    }
}
