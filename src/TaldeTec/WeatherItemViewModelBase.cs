/*
 * Holds the state of one forecast row as eight P<T> reactive properties, each wrapped by a plain
 * accessor that reads or writes its Value. Bind creates the property objects, so the plain
 * accessors throw NullReferenceException until Bind has run or the P<T> setters have assigned
 * them. Read and Write move the same eight values through an ISerializerStream under matching
 * keys, and FillProperties registers them with the framework. WeatherItemViewModel is the concrete
 * type used by the views and by the parent's Forecasts collection.
 */
using System.Collections.Generic;
using UnityEngine;
using TaldeTec;
using UnityEngine.UI;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Kernel.Serialization;

namespace TaldeTec {
    public class WeatherItemViewModelBase : ViewModel {
        
        /// <summary>
        /// Backing object for IsToday. It stays null until Bind or the IsTodayProperty setter
        /// assigns it.
        /// </summary>
        private P<bool> _IsTodayProperty;
        
        private P<string> _DaytempProperty;
        
        /// <summary>
        /// Read by WeatherView as an index into _weatherSmallTexs. A value outside that array's
        /// range makes the lookup throw.
        /// </summary>
        private P<int> _WeatherTypeProperty;
        
        private P<string> _WeatherProperty;
        
        private P<string> _LowTemProperty;
        
        private P<string> _DateProperty;
        
        private P<string> _HighTemProperty;
        
        private P<string> _DayProperty;
        
        public WeatherItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// The setter swaps the object that IsToday reads and writes. It does not change the name
        /// "IsToday" that Bind gives to the property it creates.
        /// </summary>
        public virtual P<bool> IsTodayProperty {
            get {
                return _IsTodayProperty;
            }
            set {
                _IsTodayProperty = value;
            }
        }
        
        public virtual P<string> DaytempProperty {
            get {
                return _DaytempProperty;
            }
            set {
                _DaytempProperty = value;
            }
        }
        
        public virtual P<int> WeatherTypeProperty {
            get {
                return _WeatherTypeProperty;
            }
            set {
                _WeatherTypeProperty = value;
            }
        }
        
        public virtual P<string> WeatherProperty {
            get {
                return _WeatherProperty;
            }
            set {
                _WeatherProperty = value;
            }
        }
        
        public virtual P<string> LowTemProperty {
            get {
                return _LowTemProperty;
            }
            set {
                _LowTemProperty = value;
            }
        }
        
        public virtual P<string> DateProperty {
            get {
                return _DateProperty;
            }
            set {
                _DateProperty = value;
            }
        }
        
        public virtual P<string> HighTemProperty {
            get {
                return _HighTemProperty;
            }
            set {
                _HighTemProperty = value;
            }
        }
        
        public virtual P<string> DayProperty {
            get {
                return _DayProperty;
            }
            set {
                _DayProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through IsTodayProperty rather than the field, so an override of IsTodayProperty
        /// also changes what this accessor uses. The same pattern holds for the other seven
        /// accessors below.
        /// </summary>
        public virtual bool IsToday {
            get {
                return IsTodayProperty.Value;
            }
            set {
                IsTodayProperty.Value = value;
            }
        }
        
        public virtual string Daytemp {
            get {
                return DaytempProperty.Value;
            }
            set {
                DaytempProperty.Value = value;
            }
        }
        
        public virtual int WeatherType {
            get {
                return WeatherTypeProperty.Value;
            }
            set {
                WeatherTypeProperty.Value = value;
            }
        }
        
        public virtual string Weather {
            get {
                return WeatherProperty.Value;
            }
            set {
                WeatherProperty.Value = value;
            }
        }
        
        public virtual string LowTem {
            get {
                return LowTemProperty.Value;
            }
            set {
                LowTemProperty.Value = value;
            }
        }
        
        public virtual string Date {
            get {
                return DateProperty.Value;
            }
            set {
                DateProperty.Value = value;
            }
        }
        
        public virtual string HighTem {
            get {
                return HighTemProperty.Value;
            }
            set {
                HighTemProperty.Value = value;
            }
        }
        
        public virtual string Day {
            get {
                return DayProperty.Value;
            }
            set {
                DayProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Creates all eight properties, each named with the same string used as its serialization
        /// key. Calling Bind again replaces the objects: their values start over, and subscribers
        /// of the old objects are left on the old objects.
        /// </summary>
        public override void Bind() {
            base.Bind();
            _IsTodayProperty = new P<bool>(this, "IsToday");
            _DaytempProperty = new P<string>(this, "Daytemp");
            _WeatherTypeProperty = new P<int>(this, "WeatherType");
            _WeatherProperty = new P<string>(this, "Weather");
            _LowTemProperty = new P<string>(this, "LowTem");
            _DateProperty = new P<string>(this, "Date");
            _HighTemProperty = new P<string>(this, "HighTem");
            _DayProperty = new P<string>(this, "Day");
        }
        
        /// <summary>
        /// After the base data, reads the eight values under the keys Write uses, in the same
        /// order. Assigning through the accessors requires Bind to have run first.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            IsToday = stream.DeserializeBool("IsToday");
            Daytemp = stream.DeserializeString("Daytemp");
            this.WeatherType = stream.DeserializeInt("WeatherType");
            Weather = stream.DeserializeString("Weather");
            LowTem = stream.DeserializeString("LowTem");
            Date = stream.DeserializeString("Date");
            HighTem = stream.DeserializeString("HighTem");
            Day = stream.DeserializeString("Day");
        }
        
        /// <summary>
        /// Writes the eight current values under the keys Read expects. A value of null is passed
        /// to the stream as it is.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("IsToday", IsToday);
            stream.SerializeString("Daytemp", Daytemp);
            stream.SerializeInt("WeatherType", this.WeatherType);
            stream.SerializeString("Weather", Weather);
            stream.SerializeString("LowTem", LowTem);
            stream.SerializeString("Date", Date);
            stream.SerializeString("HighTem", HighTem);
            stream.SerializeString("Day", Day);
        }
        
        /// <summary>
        /// The row view model defines no commands, so only the base commands are listed.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// All eight properties are registered with four false flags. The Forecasts collection in
        /// WeatherViewModelBase is registered differently, with true for its first two flags.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IsTodayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DaytempProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_WeatherTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_WeatherProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LowTemProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_HighTemProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DayProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Concrete row view model with no members of its own. The views and the Forecasts collection
    /// use this type.
    /// </summary>
    public class WeatherItemViewModel : WeatherItemViewModelBase {
        
        public WeatherItemViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
