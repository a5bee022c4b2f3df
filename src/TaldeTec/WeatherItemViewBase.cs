/*
 * Base view for a forecast row. Inspector-hidden serialized fields hold starting values, and
 * InitializeViewModel copies them into the WeatherItemViewModel. ViewModelType tells the framework
 * which view model type belongs to this view. WeatherItem exposes the attached view model cast to
 * that type. Bind adds no property bindings of its own, so the row's labels change when code calls
 * the derived view.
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
    public class WeatherItemViewBase : ViewBase {

        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _IsToday;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _Daytemp;
        
        /// <summary>
        /// Starting value for the row's WeatherType. WeatherView uses this value as an index into
        /// its small icon array, so it must be a valid index there.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _WeatherType;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _Weather;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _LowTem;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _Date;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _HighTem;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Day;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(WeatherItemViewModel);
            }
        }
        
        /// <summary>
        /// Returns null when no view model is attached. Throws InvalidCastException if the attached
        /// object is not a WeatherItemViewModel.
        /// </summary>
        public WeatherItemViewModel WeatherItem {
            get {
                return ((WeatherItemViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// The base call runs first, then the eight values are written through the view model's
        /// setters. Those setters store into P&lt;T&gt; objects, so a view model whose properties
        /// are still null throws here.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            WeatherItemViewModel vModel = ((WeatherItemViewModel)(model));
            vModel.IsToday = this._IsToday;
            vModel.Daytemp = this._Daytemp;
            vModel.WeatherType = this._WeatherType;
            vModel.Weather = this._Weather;
            vModel.LowTem = this._LowTem;
            vModel.Date = this._Date;
            vModel.HighTem = this._HighTem;
            vModel.Day = this._Day;
        }
        
        /// <summary>
        /// Adds no bindings beyond those of the base class.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }
    }
}
