/*
 * Redraws the weather panel each time the view model's IsRefreshView is set to true. The main icon
 * is taken from _weatherTexs by WeatherType. Each forecast row is filled in order, and its icon is
 * taken from _weatherSmallTexs by that row's own WeatherType.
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
using FensaBex.Common;

namespace TaldeTec {
    public class WeatherView : WeatherViewBase {


        [SerializeField]
        private Texture2D[] _weatherTexs;


        [SerializeField]
        private Texture2D[] _weatherSmallTexs;

        [SerializeField]
        private WeatherItemView[] _weatherItemViews;

        [SerializeField]
        private Image _weatherIcon;



        public override void IsRefreshViewChanged(bool arg1)
        {


            base.IsRefreshViewChanged(arg1);
            if (arg1==true)
            {

                _weatherIcon.ChangeImageSprite(_weatherTexs[Weather.WeatherType]);


                // If Weather is null, the lifted comparison i < null is false and the loop does
                // not run. Each forecast i needs _weatherItemViews[i], so there must be at least
                // as many item views as forecasts.
                for (int i = 0; i < Weather?.Forecasts.Count; i++)
                {
                    _weatherItemViews[i].SetViewMode(Weather.Forecasts[i]);
                    _weatherItemViews[i].SetWeatherIcon(_weatherSmallTexs[Weather.Forecasts[i].WeatherType]);
                }
            }
          
        }
    }
}
