/*
 * Fills a weather view model from the injected weather service. Current conditions come from the
 * first live entry, then a per-day forecast list comes from one province's casts.
 * InitializeWeather must run before RefreshData, because RefreshData writes to the view model that
 * InitializeWeather stores. WeatherService supplies the data and also maps each weather text to
 * the integer weather type the view model holds.
 */
using System;
using System.Threading.Tasks;
using TaldeTec;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;


namespace TaldeTec
{
    public class WeatherController : WeatherControllerBase
    {
        #region properties
        
		 [Inject] public WeatherService WeatherService{ get; set; }

        
        
        #endregion

        /// <summary>
        /// Stored by InitializeWeather and written by RefreshData, so initialization must come
        /// first.
        /// </summary>
        private WeatherViewModel _viewModel;

        /// <summary>
        /// Day labels indexed by a cast's week number minus one, so week 1 takes the first entry
        /// and week 7 the last.
        /// </summary>
        private readonly string[] _weak = {"周一","周二","周三","周四","周五","周六","周日"};

        public override void InitializeWeather(WeatherViewModel viewModel)
        {
            base.InitializeWeather(viewModel);
            _viewModel = viewModel;
        }

        private const string WindPowerStr = "{0}级别";
        
        private const string DateStr = "{0}.{1}";

        public async Task RefreshData()
        {
            var weather = await WeatherService.GetWeather();
            // The service returns null while no request has succeeded, and in that case the view
            // model is left unchanged.
            if(weather==null)
                return;
            _viewModel.Weather = weather.lives[0].weather;
            _viewModel.WeatherType = (int) WeatherService.GetWeatherType(_viewModel.Weather);
            _viewModel.Temperature = weather.lives[0].temperature;
            _viewModel.WindDirection = weather.lives[0].winddirection;
            _viewModel.Windpower = string.Format(WindPowerStr,weather.lives[0].windpower);
            _viewModel.Humidity = weather.lives[0].humidity;

            if(weather.forecasts==null)
                return;
            // DayOfWeek counts Sunday as 0. Remapping it to 7 gives Monday 1 through Sunday 7, the
            // same scale as each cast's week value.
            var weekDay = (int)DateTime.Now.DayOfWeek;
            if (weekDay == 0)
                weekDay = 7;
            for (var i = 0; i < weather.forecasts.Count; i++)
            {
                if (weather.forecasts[i].province.Equals("福建"))
                {
                    Forecast forecast = weather.forecasts[i];
                    for (var index = 0; index < forecast.casts.Count; index++)
                    {
                        WeatherItemViewModel vm;
                        // Item view models are reused by position and only missing ones are
                        // created, so repeated refreshes do not grow the list. Items beyond the
                        // cast count stay untouched.
                        if (_viewModel.Forecasts.Count > index)
                        {
                            vm = _viewModel.Forecasts[index];
                        }
                        else
                        {
                            vm = this.CreateViewModel<WeatherItemViewModel>();
                            _viewModel.Forecasts.Add(vm);
                        }
                        var date = int.Parse(forecast.casts[index].week);
                        vm.IsToday = weekDay == date;
                        vm.Day = _weak[date - 1];
                        var dates = forecast.casts[index].date.Split(new[]{'-'});
                        // The day part starts at index 8, and a leading zero is dropped, so 05
                        // becomes 5 while 15 stays 15. The month taken from the split keeps its
                        // leading zero.
                        var hasPreNumber = forecast.casts[index].date.Substring(8, 1).Equals("0");
                        var dayOnly = forecast.casts[index].date.Substring(hasPreNumber ? 9 : 8,hasPreNumber?1:2);
                        // If the date has fewer than three dash-separated parts, the whole method
                        // returns and IsRefreshView is not set.
                        if(dates.Length<3)
                            return;
                        vm.Date = string.Format(DateStr,dates[1],dayOnly);
                        vm.Weather = forecast.casts[index].dayweather;
                        vm.WeatherType = (int) WeatherService.GetWeatherType(vm.Weather);
                        vm.HighTem = forecast.casts[index].daytemp;
                        vm.LowTem = forecast.casts[index].nighttemp;
                    }
                }
            }
            _viewModel.IsRefreshView = true;
        }
        
        

    }
}
