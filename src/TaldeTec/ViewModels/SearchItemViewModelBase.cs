/*
 * Holds the observable state of one search result: an integer PlcaeId, an integer PlaceType and a
 * string Name, each kept in a P<T> reactive property. Bind creates the three P<T> objects, and the
 * plain accessors, Read and Write all go through them, so Bind must run before any of those are
 * used. Read and Write move the three values to and from a serializer stream under keys matching
 * the P<T> names. FillProperties lists the same three properties for the MVVM framework.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
using uFrame.IOC;
using TaldeTec;
using TaldeTec.ViewModels;


namespace TaldeTec.ViewModels
{
    public class SearchItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        private uFrame.MVVM.ViewModels.P<int> _PlcaeIdProperty;

        private uFrame.MVVM.ViewModels.P<int> _PlaceTypeProperty;

        private uFrame.MVVM.ViewModels.P<string> _NameProperty;

        public SearchItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    
        /// <summary>
        /// Null until Bind assigns the backing field; the setter replaces the whole reactive object
        /// rather than its value.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<int> PlcaeIdProperty
        {
            get
            {
                return _PlcaeIdProperty;
            }
            set
            {
                _PlcaeIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> PlaceTypeProperty
        {
            get
            {
                return _PlaceTypeProperty;
            }
            set
            {
                _PlaceTypeProperty = value;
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

        /// <summary>
        /// Reads and writes through PlcaeIdProperty.Value, so setting it goes through the
        /// P&lt;int&gt; object rather than storing the int directly.
        /// </summary>
        public virtual int PlcaeId
        {
            get
            {
                return this.PlcaeIdProperty.Value;
            }
            set
            {
                this.PlcaeIdProperty.Value = value;
            }
        }

        
        public virtual int PlaceType
        {
            get
            {
                return this.PlaceTypeProperty.Value;
            }
            set
            {
                this.PlaceTypeProperty.Value = value;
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
            // The base Bind runs first, then the three properties are created, each named with the
            // same string used as its serialization key.
            base.Bind();   
            this._PlcaeIdProperty  = new uFrame.MVVM.ViewModels.P<int>(this, "PlcaeId");

            this._PlaceTypeProperty  = new uFrame.MVVM.ViewModels.P<int>(this, "PlaceType");

            this._NameProperty  = new uFrame.MVVM.ViewModels.P<string>(this, "Name");

        }

        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Assigning through the plain setters puts each value into the P<T> objects created by
            // Bind, after base.Read has handled inherited state.
            this.PlcaeId = stream.DeserializeInt("PlcaeId");
            this.PlaceType = stream.DeserializeInt("PlaceType");
            this.Name = stream.DeserializeString("Name");
        }

        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            // The keys and their order mirror Read, so a stream written here reads back into the
            // same three values.
            stream.SerializeInt("PlcaeId", this.PlcaeId);
            stream.SerializeInt("PlaceType", this.PlaceType);
            stream.SerializeString("Name", this.Name);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Passes the backing fields, not the accessors, so these entries refer to whatever
            // objects Bind created; all three use the same four false flags.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PlcaeIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PlaceTypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
        }
    }
}
