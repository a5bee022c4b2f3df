/*
 * Holds boat ticket state in a uFrame view model: a Refresh flag, a Name, a collection of
 * BoatTicketQueryKeyViewModel keys, a collection of BoatTicketItemViewModel rows and a
 * ChooseFlightNumber signal. Bind creates all five members, so it must run before the accessors,
 * ExecuteChooseFlightNumber, Read or Write. Read and Write always move the flag and the name, but
 * move the two collections only when the stream's DeepSerialize is set. FillProperties and
 * FillCommands then describe the members to the framework.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;
    
    
    public class BoatTicketViewModelBase : ViewModel
    {
        
        private P<bool> _RefreshProperty;
        
        private P<string> _NameProperty;
        
        private ModelCollection<BoatTicketQueryKeyViewModel> _BoatTicketQueryKeys;
        
        private ModelCollection<BoatTicketItemViewModel> _BoatTicketItems;
        
        /// <summary>
        /// Created in Bind; ExecuteChooseFlightNumber and the ChooseFlightNumber entry added by
        /// FillCommands both go through it.
        /// </summary>
        private Signal<ChooseFlightNumberCommand> _ChooseFlightNumber;
        
        public BoatTicketViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<bool> RefreshProperty
        {
            get
            {
                return _RefreshProperty;
            }
            set
            {
                _RefreshProperty = value;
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
        
        public virtual bool Refresh
        {
            get
            {
                return this.RefreshProperty.Value;
            }
            set
            {
                this.RefreshProperty.Value = value;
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
        
        public virtual ModelCollection<BoatTicketQueryKeyViewModel> BoatTicketQueryKeys
        {
            get
            {
                return _BoatTicketQueryKeys;
            }
            set
            {
                _BoatTicketQueryKeys = value;
            }
        }
        
        public virtual ModelCollection<BoatTicketItemViewModel> BoatTicketItems
        {
            get
            {
                return _BoatTicketItems;
            }
            set
            {
                _BoatTicketItems = value;
            }
        }
        
        public virtual Signal<ChooseFlightNumberCommand> ChooseFlightNumber
        {
            get
            {
                return _ChooseFlightNumber;
            }
            set
            {
                _ChooseFlightNumber = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The signal is set through its virtual property, while the other members are written
            // straight to their backing fields; the collection names match the keys used by Read
            // and Write.
            this.ChooseFlightNumber = new Signal<ChooseFlightNumberCommand>(this);
            this._RefreshProperty = new P<bool>(this, "Refresh");
            this._NameProperty = new P<string>(this, "Name");
            this._BoatTicketQueryKeys = new ModelCollection<BoatTicketQueryKeyViewModel>(this, "BoatTicketQueryKeys");
            this._BoatTicketItems = new ModelCollection<BoatTicketItemViewModel>(this, "BoatTicketItems");
        }
        
        /// <summary>
        /// Sends a ChooseFlightNumberCommand built with no arguments through the signal created in
        /// Bind; before Bind the signal is null and the call throws a NullReferenceException.
        /// </summary>
        public virtual void ExecuteChooseFlightNumber()
        {
            this.ChooseFlightNumber.OnNext(new ChooseFlightNumberCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.Refresh = stream.DeserializeBool("Refresh");
            this.Name = stream.DeserializeString("Name");
            // Clearing before AddRange makes the stored array replace the list, so a collection
            // holding three keys ends with two if the stream holds two; without DeepSerialize the
            // existing contents are left as they are.
            if (stream.DeepSerialize)
            {
                this.BoatTicketQueryKeys.Clear();
                this.BoatTicketQueryKeys.AddRange(stream.DeserializeObjectArray<BoatTicketQueryKeyViewModel>("BoatTicketQueryKeys"));
            }
            if (stream.DeepSerialize)
            {
                this.BoatTicketItems.Clear();
                this.BoatTicketItems.AddRange(stream.DeserializeObjectArray<BoatTicketItemViewModel>("BoatTicketItems"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("Refresh", this.Refresh);
            stream.SerializeString("Name", this.Name);
            // Each collection is written only under DeepSerialize, the same condition Read checks,
            // so a shallow write followed by a read leaves the reader's collections unchanged.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<BoatTicketQueryKeyViewModel>("BoatTicketQueryKeys", this.BoatTicketQueryKeys);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<BoatTicketItemViewModel>("BoatTicketItems", this.BoatTicketItems);
            }
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType is void because the command is raised without a caller-supplied
            // argument, as ExecuteChooseFlightNumber shows.
            list.Add(new ViewModelCommandInfo("ChooseFlightNumber", ChooseFlightNumber) { ParameterType = typeof(void) });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._RefreshProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
            // The two collections are registered with the first two flags true, unlike Refresh and
            // Name, which have all four false.
            list.Add(new ViewModelPropertyInfo(this._BoatTicketQueryKeys, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(this._BoatTicketItems, true, true, false, false));
        }
    }
}
