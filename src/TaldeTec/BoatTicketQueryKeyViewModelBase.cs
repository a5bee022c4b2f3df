/*
 * Holds one boat ticket query key, a FlightNumber and a Name, as a uFrame view model that
 * BoatTicketViewModelBase keeps in its BoatTicketQueryKeys collection. Bind creates the two
 * P<string> fields, the FlightNumber and Name accessors forward to their Value, and Read and Write
 * move both strings under keys equal to the names given in Bind. Bind must run before the
 * accessors, Read, Write or FillProperties touch the fields.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;
    
    
    public class BoatTicketQueryKeyViewModelBase : ViewModel
    {
        
        private P<string> _FlightNumberProperty;
        
        private P<string> _NameProperty;
        
        public BoatTicketQueryKeyViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<string> FlightNumberProperty
        {
            get
            {
                return _FlightNumberProperty;
            }
            set
            {
                _FlightNumberProperty = value;
            }
        }
        
        public virtual P<string> NameProperty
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
        
        /// <summary>
        /// Forwards to FlightNumberProperty.Value, which is null before Bind, so using it before
        /// Bind throws a NullReferenceException.
        /// </summary>
        public virtual string FlightNumber
        {
            get
            {
                return this.FlightNumberProperty.Value;
            }
            set
            {
                this.FlightNumberProperty.Value = value;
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
        
        public override void Bind()
        {
            base.Bind();
            this._FlightNumberProperty = new P<string>(this, "FlightNumber");
            this._NameProperty = new P<string>(this, "Name");
        }
        
        /// <summary>
        /// Reads FlightNumber then Name, matching the order and keys Write uses; assignment goes
        /// through the setters, so Bind must already have run.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.FlightNumber = stream.DeserializeString("FlightNumber");
            this.Name = stream.DeserializeString("Name");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("FlightNumber", this.FlightNumber);
            stream.SerializeString("Name", this.Name);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Adds both backing fields after the base entries, with all four flags false like the
        /// scalar fields of the other view models.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._FlightNumberProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
        }
    }
}
