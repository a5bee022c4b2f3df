/*
 * Holds the state of the weather panel: seven P<T> reactive properties, a ModelCollection of
 * WeatherItemViewModel rows and a RefreshData signal. Bind creates all of them, so until it runs,
 * or a setter assigns them, the accessors and the collection are null. Read and Write move the
 * seven values through an ISerializerStream under matching keys, and they handle Forecasts only
 * when the stream does deep serialization. FillCommands and FillProperties register the signal and
 * the members with the framework, and WeatherViewModel is the concrete type.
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
    public class WeatherViewModelBase : ViewModel {
        
        private P<string> _TemperatureProperty;
        
        /// <summary>
        /// Backing object for IsRefreshView. WeatherView redraws whenever this is set to true.
        /// </summary>
        private P<bool> _IsRefreshViewProperty;
        
        private P<string> _WindDirectionProperty;
        
        private P<string> _HumidityProperty;
        
        /// <summary>
        /// WeatherView uses this as an index into _weatherTexs, so it must lie within that array's
        /// range.
        /// </summary>
        private P<int> _WeatherTypeProperty;
        
        private P<string> _WeatherProperty;
        
        private P<string> _WindpowerProperty;
        
        /// <summary>
        /// Forecast rows in display order. WeatherView fills its item views by position from this
        /// list.
        /// </summary>
        private ModelCollection<WeatherItemViewModel> _Forecasts;
        
        /// <summary>
        /// Signal that carries RefreshDataCommand objects published by ExecuteRefreshData here and
        /// in WeatherViewBase.
        /// </summary>
        private Signal<RefreshDataCommand> _RefreshData;
        
        public WeatherViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<string> TemperatureProperty {
            get {
                return _TemperatureProperty;
            }
            set {
                _TemperatureProperty = value;
            }
        }
        
        public virtual P<bool> IsRefreshViewProperty {
            get {
                return _IsRefreshViewProperty;
            }
            set {
                _IsRefreshViewProperty = value;
            }
        }
        
        public virtual P<string> WindDirectionProperty {
            get {
                return _WindDirectionProperty;
            }
            set {
                _WindDirectionProperty = value;
            }
        }
        
        public virtual P<string> HumidityProperty {
            get {
                return _HumidityProperty;
            }
            set {
                _HumidityProperty = value;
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
        
        public virtual P<string> WindpowerProperty {
            get {
                return _WindpowerProperty;
            }
            set {
                _WindpowerProperty = value;
            }
        }
        
        public virtual string Temperature {
            get {
                return TemperatureProperty.Value;
            }
            set {
                TemperatureProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Reads and writes through IsRefreshViewProperty. The view's binding on that property is
        /// what triggers the redraw.
        /// </summary>
        public virtual bool IsRefreshView {
            get {
                return IsRefreshViewProperty.Value;
            }
            set {
                IsRefreshViewProperty.Value = value;
            }
        }
        
        public virtual string WindDirection {
            get {
                return WindDirectionProperty.Value;
            }
            set {
                WindDirectionProperty.Value = value;
            }
        }
        
        public virtual string Humidity {
            get {
                return HumidityProperty.Value;
            }
            set {
                HumidityProperty.Value = value;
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
        
        public virtual string Windpower {
            get {
                return WindpowerProperty.Value;
            }
            set {
                WindpowerProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The setter replaces the collection object itself. Read and Write then operate on
        /// whichever collection is assigned.
        /// </summary>
        public virtual ModelCollection<WeatherItemViewModel> Forecasts {
            get {
                return _Forecasts;
            }
            set {
                _Forecasts = value;
            }
        }
        
        /// <summary>
        /// The setter is used by Bind, so an override of it also runs during binding.
        /// </summary>
        public virtual Signal<RefreshDataCommand> RefreshData {
            get {
                return _RefreshData;
            }
            set {
                _RefreshData = value;
            }
        }
        
        /// <summary>
        /// RefreshData is assigned through its property setter while the others go straight to
        /// fields. Calling Bind again replaces every object, including the Forecasts collection and
        /// its rows.
        /// </summary>
        public override void Bind() {
            base.Bind();
            RefreshData = new Signal<RefreshDataCommand>(this);
            _TemperatureProperty = new P<string>(this, "Temperature");
            _IsRefreshViewProperty = new P<bool>(this, "IsRefreshView");
            _WindDirectionProperty = new P<string>(this, "WindDirection");
            _HumidityProperty = new P<string>(this, "Humidity");
            _WeatherTypeProperty = new P<int>(this, "WeatherType");
            _WeatherProperty = new P<string>(this, "Weather");
            _WindpowerProperty = new P<string>(this, "Windpower");
            // The collection is named "Forecasts", the same key Read and Write use for it.
            _Forecasts = new ModelCollection<WeatherItemViewModel>(this, "Forecasts");
        }
        
        /// <summary>
        /// Publishes a command with no Sender set, unlike the view's ExecuteRefreshData, which sets
        /// Sender to this view model.
        /// </summary>
        public virtual void ExecuteRefreshData() {
            RefreshData.OnNext(new RefreshDataCommand());
        }
        
        /// <summary>
        /// Reads the seven scalar values under the keys Write uses. The accessors need Bind to have
        /// run first.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            Temperature = stream.DeserializeString("Temperature");
            IsRefreshView = stream.DeserializeBool("IsRefreshView");
            WindDirection = stream.DeserializeString("WindDirection");
            Humidity = stream.DeserializeString("Humidity");
            this.WeatherType = stream.DeserializeInt("WeatherType");
            Weather = stream.DeserializeString("Weather");
            Windpower = stream.DeserializeString("Windpower");
            // Forecasts are restored only with DeepSerialize. The list is cleared first so the
            // stream's rows replace the old ones instead of being appended. Without DeepSerialize,
            // the current rows are left as they are.
            if (stream.DeepSerialize) {
                Forecasts.Clear();
                Forecasts.AddRange(stream.DeserializeObjectArray<WeatherItemViewModel>("Forecasts"));
            }
        }
        
        /// <summary>
        /// Writes the seven scalar values under the keys Read expects.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Temperature", Temperature);
            stream.SerializeBool("IsRefreshView", IsRefreshView);
            stream.SerializeString("WindDirection", WindDirection);
            stream.SerializeString("Humidity", Humidity);
            stream.SerializeInt("WeatherType", this.WeatherType);
            stream.SerializeString("Weather", Weather);
            stream.SerializeString("Windpower", Windpower);
            // Rows are written only when the stream asks for deep serialization, matching the
            // condition in Read.
            if (stream.DeepSerialize) {
                stream.SerializeArray<WeatherItemViewModel>("Forecasts", Forecasts);
            }
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // RefreshData is listed under the name "RefreshData" with ParameterType set to void.
            list.Add(new ViewModelCommandInfo("RefreshData", RefreshData) {ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_TemperatureProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsRefreshViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_WindDirectionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_HumidityProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_WeatherTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_WeatherProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_WindpowerProperty, false, false, false, false));
            // Unlike the seven scalar properties, Forecasts is registered with true for its first
            // two flags.
            list.Add(new ViewModelPropertyInfo(_Forecasts, true, true, false, false));
        }
    }
    
    /// <summary>
    /// Concrete weather view model with no members of its own. WeatherViewBase names it as its
    /// ViewModelType.
    /// </summary>
    public class WeatherViewModel : WeatherViewModelBase {
        
        public WeatherViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
