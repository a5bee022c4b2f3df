/*
 * Holds one award parameter as a pair of observable strings, title and content, and has no
 * commands. Bind creates both wrappers, which the Title and Content accessors, Read and Write then
 * dereference. Read and Write move both strings through a serializer stream under the keys Title
 * and Content.
 */
using System.Collections.Generic;

namespace TaldeTec {
    public class AwardParameterViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Both backing fields stay null until Bind or the public wrapper setters assign them.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _TitleProperty;

        private uFrame.MVVM.ViewModels.P<string> _ContentProperty;

        public AwardParameterViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual uFrame.MVVM.ViewModels.P<string> TitleProperty {
            get {
                return this._TitleProperty;
            }
            set {
                this._TitleProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<string> ContentProperty {
            get {
                return this._ContentProperty;
            }
            set {
                this._ContentProperty = value;
            }
        }

        /// <summary>
        /// Goes through the wrapper's Value, so it throws NullReferenceException if no wrapper has
        /// been set yet.
        /// </summary>
        public virtual string Title {
            get {
                return this.TitleProperty.Value;
            }
            set {
                this.TitleProperty.Value = value;
            }
        }

        public virtual string Content {
            get {
                return this.ContentProperty.Value;
            }
            set {
                this.ContentProperty.Value = value;
            }
        }

        /// <summary>
        /// Each wrapper's name string matches the key that Read and Write use for it.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._TitleProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Title");
            this._ContentProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Content");
        }

        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.Title = stream.DeserializeString("Title");
            this.Content = stream.DeserializeString("Content");
        }

        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Title", this.Title);
            stream.SerializeString("Content", this.Content);
        }

        /// <summary>
        /// Adds nothing, so only the base class's commands are listed.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }

        /// <summary>
        /// Registers both wrappers with every flag false.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TitleProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ContentProperty, false, false, false, false));
        }
    }
}
