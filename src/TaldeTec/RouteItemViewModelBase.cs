/*
 * View model for one route entry holding eight bindable values: an integer id, two flags, four
 * strings (name, intro, time and process) and an integer place count. Each value lives in a P<T>
 * wrapper that Bind creates, so Bind must run before any value property, Read, Write or
 * FillProperties is used. Write stores every value under a key equal to its name, and Read
 * restores them under the same keys after the base class handles its own data. Time and Process
 * are kept as plain strings, so any formatting is up to whoever assigns them. No commands are
 * added.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;
    using System.Collections.Generic;
    
    
    public class RouteItemViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Each wrapper field is null until Bind and pairs with a value property below that reads
        /// and writes its Value.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _RouteIdProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsAroundProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _NameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _IntroProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsChooseProperty;
        
        /// <summary>
        /// Time is held as text, not as a number or a time type. The view model neither parses nor
        /// checks it.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _TimeProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _ProcessProperty;
        
        /// <summary>
        /// PlaceCount is an int with no range check. Any value, including a negative one, is stored
        /// and serialized as given.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _PlaceCountProperty;
        
        public RouteItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Each *Property setter swaps the wrapper object itself. The value property and
        /// FillProperties then use the new wrapper.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<int> RouteIdProperty
        {
            get
            {
                return _RouteIdProperty;
            }
            set
            {
                _RouteIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsAroundProperty
        {
            get
            {
                return _IsAroundProperty;
            }
            set
            {
                _IsAroundProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> NameProperty
        {
            get
            {
                return _NameProperty;
            }
            set
            {
                _NameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> IntroProperty
        {
            get
            {
                return _IntroProperty;
            }
            set
            {
                _IntroProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsChooseProperty
        {
            get
            {
                return _IsChooseProperty;
            }
            set
            {
                _IsChooseProperty = value;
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
        
        public virtual uFrame.MVVM.ViewModels.P<string> ProcessProperty
        {
            get
            {
                return _ProcessProperty;
            }
            set
            {
                _ProcessProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> PlaceCountProperty
        {
            get
            {
                return _PlaceCountProperty;
            }
            set
            {
                _PlaceCountProperty = value;
            }
        }
        
        /// <summary>
        /// Each value property reads and writes Value on the matching wrapper, so it throws
        /// NullReferenceException before Bind and follows any wrapper swapped in through the
        /// *Property setter.
        /// </summary>
        public virtual int RouteId
        {
            get
            {
                return this.RouteIdProperty.Value;
            }
            set
            {
                this.RouteIdProperty.Value = value;
            }
        }
        
        public virtual bool IsAround
        {
            get
            {
                return this.IsAroundProperty.Value;
            }
            set
            {
                this.IsAroundProperty.Value = value;
            }
        }
        
        public virtual string Name
        {
            get
            {
                return this.NameProperty.Value;
            }
            set
            {
                this.NameProperty.Value = value;
            }
        }
        
        public virtual string Intro
        {
            get
            {
                return this.IntroProperty.Value;
            }
            set
            {
                this.IntroProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Nothing in this class links IsChoose across routes; each instance holds its own flag.
        /// </summary>
        public virtual bool IsChoose
        {
            get
            {
                return this.IsChooseProperty.Value;
            }
            set
            {
                this.IsChooseProperty.Value = value;
            }
        }
        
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
        
        public virtual string Process
        {
            get
            {
                return this.ProcessProperty.Value;
            }
            set
            {
                this.ProcessProperty.Value = value;
            }
        }
        
        public virtual int PlaceCount
        {
            get
            {
                return this.PlaceCountProperty.Value;
            }
            set
            {
                this.PlaceCountProperty.Value = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first. Then eight wrappers are created, each named with the same string
        /// its value uses as a serialization key. Calling Bind again discards the current wrappers
        /// along with the values they held.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._RouteIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "RouteId");
            this._IsAroundProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsAround");
            this._NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
            this._IntroProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Intro");
            this._IsChooseProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsChoose");
            this._TimeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Time");
            this._ProcessProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Process");
            this._PlaceCountProperty = new uFrame.MVVM.ViewModels.P<int>(this, "PlaceCount");
        }
        
        /// <summary>
        /// Reads under the same keys Write uses. For example, a route written with RouteId 4,
        /// PlaceCount 6 and Time "abc" comes back with those three values from keys "RouteId",
        /// "PlaceCount" and "Time".
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.RouteId = stream.DeserializeInt("RouteId");
            this.IsAround = stream.DeserializeBool("IsAround");
            this.Name = stream.DeserializeString("Name");
            this.Intro = stream.DeserializeString("Intro");
            this.IsChoose = stream.DeserializeBool("IsChoose");
            this.Time = stream.DeserializeString("Time");
            this.Process = stream.DeserializeString("Process");
            this.PlaceCount = stream.DeserializeInt("PlaceCount");
        }
        
        /// <summary>
        /// Every value is written unconditionally. Unlike ExploreItemViewModelBase there is no
        /// collection, so there is no DeepSerialize branch.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("RouteId", this.RouteId);
            stream.SerializeBool("IsAround", this.IsAround);
            stream.SerializeString("Name", this.Name);
            stream.SerializeString("Intro", this.Intro);
            stream.SerializeBool("IsChoose", this.IsChoose);
            stream.SerializeString("Time", this.Time);
            stream.SerializeString("Process", this.Process);
            stream.SerializeInt("PlaceCount", this.PlaceCount);
        }
        
        /// <summary>
        /// No commands are added beyond those of the base class.
        /// </summary>
        protected override void FillCommands(List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Lists all eight wrappers from their fields, in the order Bind created them, each with
        /// all four flags false.
        /// </summary>
        protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RouteIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsAroundProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IntroProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsChooseProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_TimeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ProcessProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PlaceCountProperty, false, false, false, false));
        }
    }
}
