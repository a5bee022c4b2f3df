/*
 * Defines the bindable state of one mail entry: title, mail id, claimed flag, display time,
 * content, remaining time, an awards string and a collection of EmailAwardViewModel children. Bind
 * creates every backing field under the name of its plain property, and the plain properties read
 * and write through those fields. Read and Write copy the seven scalar values under those names,
 * and include the award collection only when the stream's DeepSerialize is set. FillProperties
 * lists all eight fields. EmailController fills MailId, IsGet, Title and Time when it rebuilds the
 * list.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class EmailItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {

        /// <summary>
        /// All backing fields are null until Bind runs. The plain properties dereference them, so
        /// those properties work only after binding.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _TitleProperty;

        private uFrame.MVVM.ViewModels.P<string> _MailIdProperty;

        private uFrame.MVVM.ViewModels.P<bool> _IsGetProperty;

        private uFrame.MVVM.ViewModels.P<string> _TimeProperty;

        private uFrame.MVVM.ViewModels.P<string> _ContentProperty;

        private uFrame.MVVM.ViewModels.P<int> _LeftTimeProperty;

        private uFrame.MVVM.ViewModels.P<string> _AwardsProperty;

        /// <summary>
        /// Holds the child award view models. Unlike the scalar fields, it has no plain value
        /// property and is exposed directly through EmailAward.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<TaldeTec.EmailAwardViewModel> _EmailAward;

        public EmailItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) :
                base(aggregator)
        {
        }

        /// <summary>
        /// Setting this replaces the field object, while setting Title only changes its Value.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> TitleProperty
        {
            get
            {
                return _TitleProperty;
            }
            set
            {
                _TitleProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<string> MailIdProperty
        {
            get
            {
                return _MailIdProperty;
            }
            set
            {
                _MailIdProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<bool> IsGetProperty
        {
            get
            {
                return _IsGetProperty;
            }
            set
            {
                _IsGetProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<string> TimeProperty
        {
            get
            {
                return _TimeProperty;
            }
            set
            {
                _TimeProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<string> ContentProperty
        {
            get
            {
                return _ContentProperty;
            }
            set
            {
                _ContentProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<int> LeftTimeProperty
        {
            get
            {
                return _LeftTimeProperty;
            }
            set
            {
                _LeftTimeProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<string> AwardsProperty
        {
            get
            {
                return _AwardsProperty;
            }
            set
            {
                _AwardsProperty = value;
            }
        }

        public virtual string Title
        {
            get
            {
                return this.TitleProperty.Value;
            }
            set
            {
                this.TitleProperty.Value = value;
            }
        }

        public virtual string MailId
        {
            get
            {
                return this.MailIdProperty.Value;
            }
            set
            {
                this.MailIdProperty.Value = value;
            }
        }

        /// <summary>
        /// EmailController copies the mail's is_get flag here. A mail whose flag is false marks the
        /// mailbox as having unread mail.
        /// </summary>
        public virtual bool IsGet
        {
            get
            {
                return this.IsGetProperty.Value;
            }
            set
            {
                this.IsGetProperty.Value = value;
            }
        }

        /// <summary>
        /// Holds a preformatted label rather than a date. EmailController fills it from GetTimeStr
        /// and leaves it unset when the mail has no send time.
        /// </summary>
        public virtual string Time
        {
            get
            {
                return this.TimeProperty.Value;
            }
            set
            {
                this.TimeProperty.Value = value;
            }
        }

        public virtual string Content
        {
            get
            {
                return this.ContentProperty.Value;
            }
            set
            {
                this.ContentProperty.Value = value;
            }
        }

        public virtual int LeftTime
        {
            get
            {
                return this.LeftTimeProperty.Value;
            }
            set
            {
                this.LeftTimeProperty.Value = value;
            }
        }

        public virtual string Awards
        {
            get
            {
                return this.AwardsProperty.Value;
            }
            set
            {
                this.AwardsProperty.Value = value;
            }
        }

        /// <summary>
        /// The setter swaps the collection object. Read and Write go through this property, so a
        /// replaced collection is the one that gets serialized.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.ModelCollection<TaldeTec.EmailAwardViewModel> EmailAward
        {
            get
            {
                return _EmailAward;
            }
            set
            {
                _EmailAward = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // The names passed here double as serialization keys in Read and Write, so all three
            // must stay in sync.
            this._TitleProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Title");
            this._MailIdProperty = new uFrame.MVVM.ViewModels.P<string>(this, "MailId");
            this._IsGetProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsGet");
            this._TimeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Time");
            this._ContentProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Content");
            this._LeftTimeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "LeftTime");
            this._AwardsProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Awards");
            // The collection is created together with the scalar fields, so Read can clear and
            // refill it.
            this._EmailAward = new uFrame.MVVM.ViewModels.ModelCollection<TaldeTec.EmailAwardViewModel>(this, "EmailAward");
        }

        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            // base.Read restores inherited state before these fields, and the key order matches
            // Write.
            base.Read(stream);
            this.Title = stream.DeserializeString("Title");
            this.MailId = stream.DeserializeString("MailId");
            this.IsGet = stream.DeserializeBool("IsGet");
            this.Time = stream.DeserializeString("Time");
            this.Content = stream.DeserializeString("Content");
            this.LeftTime = stream.DeserializeInt("LeftTime");
            this.Awards = stream.DeserializeString("Awards");
            // Children are restored only from deep streams. The collection is cleared first, so a
            // repeated Read replaces the awards instead of appending to them. A shallow stream
            // leaves the existing awards in place.
            if (stream.DeepSerialize)
            {
                this.EmailAward.Clear();
                this.EmailAward.AddRange(stream.DeserializeObjectArray<TaldeTec.EmailAwardViewModel>("EmailAward"));
            }
        }

        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            // Writes the same seven keys in the order Read consumes them.
            base.Write(stream);
            stream.SerializeString("Title", this.Title);
            stream.SerializeString("MailId", this.MailId);
            stream.SerializeBool("IsGet", this.IsGet);
            stream.SerializeString("Time", this.Time);
            stream.SerializeString("Content", this.Content);
            stream.SerializeInt("LeftTime", this.LeftTime);
            stream.SerializeString("Awards", this.Awards);
            // Awards are written only for deep streams, the same condition Read checks.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<TaldeTec.EmailAwardViewModel>("EmailAward", EmailAward);
            }
        }

        /// <summary>
        /// 
        ///             This method is called in the constructor to create a list of Commands 
        ///             so that they can be used and exposed through reflection
        ///             
        /// </summary>
        /// <param name="list"></param>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            // The item declares no commands, so only the base entries remain.
            base.FillCommands(list);
        }

        /// <summary>
        /// 
        ///             This method is called in the constructor to create a list of ViewModelProperties 
        ///             so that they can be used and exposed through reflection
        ///             
        /// </summary>
        /// <param name="list"></param>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            // Entries follow the base list, in the order Bind creates the fields.
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TitleProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._MailIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsGetProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TimeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ContentProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._LeftTimeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardsProperty, false, false, false, false));
            // Unlike the seven scalar fields, the award collection is listed with its first two
            // flags set to true.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._EmailAward, true, true, false, false));
        }
    }

    /// <summary>
    /// 
    ///         ViewModel Class represents the ui state which can be bound against
    ///         
    /// </summary>
    public class EmailItemViewModel : EmailItemViewModelBase
    {

        /// <summary>
        /// Only forwards the aggregator to the generated base.
        /// </summary>
        public EmailItemViewModel(uFrame.Kernel.IEventAggregator aggregator) :
                    base(aggregator)
        {
        }
    }
}
