/*
 * Holds the state of one boat ticket row as a uFrame view model: a number, plus time, boarding,
 * price, FightNumber, start and arrive strings. Bind creates one P<T> field per value, and the
 * plain properties such as Time read and write the Value of those fields, so Bind must run before
 * any of them, or Read, is used. Read and Write move the same seven values in the same order under
 * the same string keys, and FillProperties lists the seven fields for the framework.
 * BoatTicketViewModelBase holds these rows in its BoatTicketItems collection.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;
    
    
    public class BoatTicketItemViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Backing field for NumberProperty; it stays null until Bind assigns it, and the Number
        /// accessor dereferences it without a check.
        /// </summary>
        private P<int> _NumberProperty;
        
        private P<string> _TimeProperty;
        
        private P<string> _BoardingProperty;
        
        private P<string> _PriceProperty;
        
        /// <summary>
        /// Spelled FightNumber here and in its key, while the query key model uses FlightNumber, so
        /// code that moves data between the two must map the names itself.
        /// </summary>
        private P<string> _FightNumberProperty;
        
        private P<string> _StartProperty;
        
        private P<string> _ArriveProperty;
        
        public BoatTicketItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// The setter swaps the field that Number reads and writes and that FillProperties
        /// registers, since both go through the same backing field.
        /// </summary>
        public virtual P<int> NumberProperty
        {
            get
            {
                return _NumberProperty;
            }
            set
            {
                _NumberProperty = value;
            }
        }
        
        public virtual P<string> TimeProperty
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
        
        public virtual P<string> BoardingProperty
        {
            get
            {
                return _BoardingProperty;
            }
            set
            {
                _BoardingProperty = value;
            }
        }
        
        public virtual P<string> PriceProperty
        {
            get
            {
                return _PriceProperty;
            }
            set
            {
                _PriceProperty = value;
            }
        }
        
        public virtual P<string> FightNumberProperty
        {
            get
            {
                return _FightNumberProperty;
            }
            set
            {
                _FightNumberProperty = value;
            }
        }
        
        public virtual P<string> StartProperty
        {
            get
            {
                return _StartProperty;
            }
            set
            {
                _StartProperty = value;
            }
        }
        
        public virtual P<string> ArriveProperty
        {
            get
            {
                return _ArriveProperty;
            }
            set
            {
                _ArriveProperty = value;
            }
        }
        
        /// <summary>
        /// Forwards to NumberProperty.Value; before Bind the property is null, so reading or
        /// writing Number then throws a NullReferenceException.
        /// </summary>
        public virtual int Number
        {
            get
            {
                return this.NumberProperty.Value;
            }
            set
            {
                this.NumberProperty.Value = value;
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
        
        public virtual string Boarding
        {
            get
            {
                return this.BoardingProperty.Value;
            }
            set
            {
                this.BoardingProperty.Value = value;
            }
        }
        
        public virtual string Price
        {
            get
            {
                return this.PriceProperty.Value;
            }
            set
            {
                this.PriceProperty.Value = value;
            }
        }
        
        public virtual string FightNumber
        {
            get
            {
                return this.FightNumberProperty.Value;
            }
            set
            {
                this.FightNumberProperty.Value = value;
            }
        }
        
        public virtual string Start
        {
            get
            {
                return this.StartProperty.Value;
            }
            set
            {
                this.StartProperty.Value = value;
            }
        }
        
        public virtual string Arrive
        {
            get
            {
                return this.ArriveProperty.Value;
            }
            set
            {
                this.ArriveProperty.Value = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first, then each field is created with a name equal to its serialization
        /// key in Read and Write; keep the names in step if a property is renamed.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._NumberProperty = new P<int>(this, "Number");
            this._TimeProperty = new P<string>(this, "Time");
            this._BoardingProperty = new P<string>(this, "Boarding");
            this._PriceProperty = new P<string>(this, "Price");
            this._FightNumberProperty = new P<string>(this, "FightNumber");
            this._StartProperty = new P<string>(this, "Start");
            this._ArriveProperty = new P<string>(this, "Arrive");
        }
        
        /// <summary>
        /// Reads the seven values back in the order Write stores them, assigning through the
        /// setters, so the fields must already exist from an earlier Bind.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.Number = stream.DeserializeInt("Number");
            this.Time = stream.DeserializeString("Time");
            this.Boarding = stream.DeserializeString("Boarding");
            this.Price = stream.DeserializeString("Price");
            this.FightNumber = stream.DeserializeString("FightNumber");
            this.Start = stream.DeserializeString("Start");
            this.Arrive = stream.DeserializeString("Arrive");
        }
        
        /// <summary>
        /// Stores Number as an int and the six text values as strings, under the same keys Read
        /// looks up; a new property needs an entry in both methods.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("Number", this.Number);
            stream.SerializeString("Time", this.Time);
            stream.SerializeString("Boarding", this.Boarding);
            stream.SerializeString("Price", this.Price);
            stream.SerializeString("FightNumber", this.FightNumber);
            stream.SerializeString("Start", this.Start);
            stream.SerializeString("Arrive", this.Arrive);
        }
        
        /// <summary>
        /// No commands are added beyond the base list, since this model declares no Signal members.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers the seven backing fields after the base entries, each with all four flags
        /// false; because the backing fields are used directly, calling this before Bind would pass
        /// null fields to ViewModelPropertyInfo.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._NumberProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._BoardingProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PriceProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._FightNumberProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._StartProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ArriveProperty, false, false, false, false));
        }
    }
}
