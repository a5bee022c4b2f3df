/*
 * Base view for the weather panel. Serialized fields seed a new WeatherViewModel in
 * InitializeViewModel, and Bind connects view model properties to UI elements, each connection
 * switched on or off by an Inspector toggle. String properties are tied to Text components with
 * BindTextToProperty. IsRefreshView and WeatherType go to virtual handlers that a derived view can
 * override. The two ExecuteRefreshData methods push a RefreshDataCommand onto the view model's
 * RefreshData signal, with the view model as sender.
 */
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
using uFrame.MVVM.Attributes;

namespace TaldeTec {
    public class WeatherViewBase : ViewBase {

        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _Temperature;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _IsRefreshView;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _WindDirection;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _Humidity;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _WeatherType;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _Weather;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Windpower;
        
        /// <summary>
        /// FormerlySerializedAs lets Unity load a value saved under the old field name
        /// _Weatherinput, so renaming the field keeps existing scene data.
        /// </summary>
        [SerializeField]
        [UFGroup("Weather")]
        [UnityEngine.Serialization.FormerlySerializedAs("_Weatherinput")]
        [HideInInspector]
        protected UnityEngine.UI.Text _WeatherInput;
        
        /// <summary>
        /// Passed as the third argument to BindProperty for IsRefreshView. It decides how
        /// IsRefreshViewChanged is invoked.
        /// </summary>
        [SerializeField]
        [UFGroup("IsRefreshView")]
        [HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAs("_IsRefreshViewonlyWhenChanged")]
        protected bool _IsRefreshViewOnlyWhenChanged;
        
        [UFGroup("Temperature")]
        [SerializeField]
        [HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAs("_Temperatureinput")]
        protected UnityEngine.UI.Text _TemperatureInput;
        
        [UFGroup("WindDirection")]
        [SerializeField]
        [HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAs("_WindDirectioninput")]
        protected UnityEngine.UI.Text _WindDirectionInput;
        
        /// <summary>
        /// Passed as the third argument to BindProperty for WeatherType, controlling how
        /// WeatherTypeChanged is invoked.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAs("_WeatherTypeonlyWhenChanged")]
        [UFGroup("WeatherType")]
        protected bool _WeatherTypeOnlyWhenChanged;
        
        [UnityEngine.Serialization.FormerlySerializedAs("_Windpowerinput")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("Windpower")]
        protected UnityEngine.UI.Text _WindpowerInput;
        
        [UFGroup("Humidity")]
        [SerializeField]
        [HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAs("_Humidityinput")]
        protected UnityEngine.UI.Text _HumidityInput;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(WeatherViewModel);
            }
        }
        
        /// <summary>
        /// This property is the whole view model. Its weather description string is therefore
        /// reached as Weather.Weather.
        /// </summary>
        public WeatherViewModel Weather {
            get {
                return ((WeatherViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// The base call runs first, then the seven starting values are copied into the view model.
        /// Forecasts is not seeded here.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            WeatherViewModel vModel = ((WeatherViewModel)(model));
            vModel.Temperature = this._Temperature;
            vModel.IsRefreshView = this._IsRefreshView;
            vModel.WindDirection = this._WindDirection;
            vModel.Humidity = this._Humidity;
            vModel.WeatherType = this._WeatherType;
            vModel.Weather = this._Weather;
            vModel.Windpower = this._Windpower;
        }
        
        /// <summary>
        /// Every binding below reads Weather, so a view model must already be attached and its
        /// properties created.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindWeather) {
                this.BindTextToProperty(_WeatherInput, Weather.WeatherProperty);
            }
            // IsRefreshView is bound to a method, not a Text, so the derived view decides what a
            // change does.
            if (_BindIsRefreshView) {
                this.BindProperty(Weather.IsRefreshViewProperty, IsRefreshViewChanged, _IsRefreshViewOnlyWhenChanged);
            }
            if (_BindTemperature) {
                this.BindTextToProperty(_TemperatureInput, Weather.TemperatureProperty);
            }
            if (_BindWindDirection) {
                this.BindTextToProperty(_WindDirectionInput, Weather.WindDirectionProperty);
            }
            if (_BindWeatherType) {
                this.BindProperty(Weather.WeatherTypeProperty, WeatherTypeChanged, _WeatherTypeOnlyWhenChanged);
            }
            if (_BindWindpower) {
                this.BindTextToProperty(_WindpowerInput, Weather.WindpowerProperty);
            }
            if (_BindHumidity) {
                this.BindTextToProperty(_HumidityInput, Weather.HumidityProperty);
            }
        }
        
        /// <summary>
        /// Every toggle defaults to true, so each binding in Bind is applied unless it is cleared
        /// in the Inspector.
        /// </summary>
        [UFToggleGroup("Weather")]
        [HideInInspector]
        public bool _BindWeather = true;
        
        [UFToggleGroup("IsRefreshView")]
        [HideInInspector]
        public bool _BindIsRefreshView = true;
        
        [UFToggleGroup("Temperature")]
        [HideInInspector]
        public bool _BindTemperature = true;
        
        [UFToggleGroup("WindDirection")]
        [HideInInspector]
        public bool _BindWindDirection = true;
        
        [UFToggleGroup("WeatherType")]
        [HideInInspector]
        public bool _BindWeatherType = true;
        
        [UFToggleGroup("Windpower")]
        [HideInInspector]
        public bool _BindWindpower = true;
        
        [UFToggleGroup("Humidity")]
        [HideInInspector]
        public bool _BindHumidity = true;
        
        /// <summary>
        /// Empty hook. WeatherView overrides it to redraw the panel.
        /// </summary>
        public virtual void IsRefreshViewChanged(bool arg1) {
        }
        
        /// <summary>
        /// Empty hook for WeatherType changes. It does nothing unless a derived view overrides it.
        /// </summary>
        public virtual void WeatherTypeChanged(int arg1) {
        }
        /// <summary>
        /// Builds a fresh command whose Sender is the view model and publishes it on RefreshData.
        /// </summary>
        public virtual void ExecuteRefreshData() {
            Weather.RefreshData.OnNext(new RefreshDataCommand{ Sender = Weather});
        }
        /// <summary>
        /// Overwrites any Sender already on the command with the view model. A null command throws
        /// before anything is published.
        /// </summary>
        public virtual void ExecuteRefreshData(RefreshDataCommand command) {
            command.Sender = Weather;
            Weather.RefreshData.OnNext(command);
        }
    }
}
