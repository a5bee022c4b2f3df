/*
 * Holds one grade entry as four observable values, three strings and one integer, and has no
 * commands of its own. Bind creates every wrapper; until then, the Content, TimeDate, Grade and
 * Time accessors dereference null fields. Read and Write move the four values through a serializer
 * stream by key, in the same order. FillProperties lists the wrappers with all flags false.
 */
using System.Collections.Generic;

namespace TaldeTec {
    public class UserGradeInfoViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Backing fields for the four wrappers; each stays null until Bind or its public setter
        /// assigns it.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _ContentProperty;

        /// <summary>
        /// Date and time are both kept as strings, and this class does no parsing or checking of
        /// their format.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _TimeDateProperty;

        private uFrame.MVVM.ViewModels.P<int> _GradeProperty;

        private uFrame.MVVM.ViewModels.P<string> _TimeProperty;

        public UserGradeInfoViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual uFrame.MVVM.ViewModels.P<string> ContentProperty {
            get {
                return this._ContentProperty;
            }
            set {
                this._ContentProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<string> TimeDateProperty {
            get {
                return this._TimeDateProperty;
            }
            set {
                this._TimeDateProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<int> GradeProperty {
            get {
                return this._GradeProperty;
            }
            set {
                this._GradeProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<string> TimeProperty {
            get {
                return this._TimeProperty;
            }
            set {
                this._TimeProperty = value;
            }
        }

        /// <summary>
        /// Each value accessor goes through its wrapper's Value, so using one before Bind throws
        /// NullReferenceException.
        /// </summary>
        public virtual string Content {
            get {
                return this.ContentProperty.Value;
            }
            set {
                this.ContentProperty.Value = value;
            }
        }

        public virtual string TimeDate {
            get {
                return this.TimeDateProperty.Value;
            }
            set {
                this.TimeDateProperty.Value = value;
            }
        }

        /// <summary>
        /// Grade is the only integer value, and it round-trips through SerializeInt and
        /// DeserializeInt.
        /// </summary>
        public virtual int Grade {
            get {
                return this.GradeProperty.Value;
            }
            set {
                this.GradeProperty.Value = value;
            }
        }

        public virtual string Time {
            get {
                return this.TimeProperty.Value;
            }
            set {
                this.TimeProperty.Value = value;
            }
        }

        /// <summary>
        /// Wrapper names match the keys in Read and Write; for example, Grade is used for both.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._ContentProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Content");
            this._TimeDateProperty = new uFrame.MVVM.ViewModels.P<string>(this, "TimeDate");
            this._GradeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Grade");
            this._TimeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Time");
        }

        /// <summary>
        /// Assigns through the value accessors, so Bind must have run first; the keys and their
        /// order match Write.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.Content = stream.DeserializeString("Content");
            this.TimeDate = stream.DeserializeString("TimeDate");
            this.Grade = stream.DeserializeInt("Grade");
            this.Time = stream.DeserializeString("Time");
        }

        /// <summary>
        /// Writes after the base class's data, in the order Read expects: Content, TimeDate, Grade,
        /// Time.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Content", this.Content);
            stream.SerializeString("TimeDate", this.TimeDate);
            stream.SerializeInt("Grade", this.Grade);
            stream.SerializeString("Time", this.Time);
        }

        /// <summary>
        /// Adds no commands beyond the base class's.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }

        /// <summary>
        /// Each entry passes false for all four flags, the same way the scalar wrappers are listed
        /// in the other view models.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ContentProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TimeDateProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._GradeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TimeProperty, false, false, false, false));
        }
    }
}
