/*
 * Holds the level name and icon as observable properties that Bind creates. Only the name is
 * written to and read from a serializer stream. The icon texture is left out, so after Read it
 * keeps whatever value it had. No commands are declared beyond the base ones.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    /// <summary>
    /// The name and icon of the user's level.
    /// </summary>
    public class MineLevelViewModelBase : ViewModel {
        private P<string> _LevelNameProperty;

        private P<UnityEngine.Texture2D> _LevelIconProperty;

        public MineLevelViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }

        public virtual P<string> LevelNameProperty {
            get { return _LevelNameProperty; }
            set { _LevelNameProperty = value; }
        }

        public virtual P<UnityEngine.Texture2D> LevelIconProperty {
            get { return _LevelIconProperty; }
            set { _LevelIconProperty = value; }
        }

        /// <summary>
        /// Wraps LevelNameProperty, so it throws until Bind has created that property object.
        /// </summary>
        public virtual string LevelName {
            get { return LevelNameProperty.Value; }
            set { LevelNameProperty.Value = value; }
        }

        public virtual UnityEngine.Texture2D LevelIcon {
            get { return LevelIconProperty.Value; }
            set { LevelIconProperty.Value = value; }
        }

        public override void Bind() {
            base.Bind();
            _LevelNameProperty = new P<string>(this, @"LevelName");
            _LevelIconProperty = new P<UnityEngine.Texture2D>(this, @"LevelIcon");
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Goes through the setter, so a deserialized name notifies observers of
            // LevelNameProperty.
            LevelName = stream.DeserializeString(@"LevelName");
        }

        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString(@"LevelName", LevelName);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_LevelNameProperty, false, false, false, false));
            // The icon is listed as a property even though Read and Write skip it.
            list.Add(new ViewModelPropertyInfo(_LevelIconProperty, false, false, false, false));
        }
    }
}
