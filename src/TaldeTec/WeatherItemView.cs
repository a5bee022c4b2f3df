/*
 * Shows one forecast row: it fills the day, date, weather and temperature labels and the icon from
 * a WeatherItemViewModel. WeatherView calls SetViewMode and SetWeatherIcon directly for each row.
 * The day label's color marks whether the row is today.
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
using FensaBex.Common;

namespace TaldeTec {
    public class WeatherItemView : WeatherItemViewBase {

        [SerializeField]
        private Color _color;

        [SerializeField]
        private Color _noColor;


        [SerializeField]
        private Text _dayText;

        [SerializeField]
        private Text _dateText;

        [SerializeField]
        private Text _lowTemText;

        [SerializeField]
        private Text _weatherText;

        [SerializeField]
        private Text _highTemText;

        [SerializeField]
        private Image _weatherIcon;

        public void  SetViewMode(WeatherItemViewModel vm)
        {
            _dayText.text = vm.Day;
            _dateText.text = vm.Date;
            // Temperatures are strings, so the degree sign is appended as text. A null LowTem or
            // HighTem shows just "°".
            _lowTemText.text = vm.LowTem + "°";
            _weatherText.text = vm.Weather;
            _highTemText.text = vm.HighTem + "°";

            // IsToday picks the highlight color _color; every other row gets _noColor. Both colors
            // are set in the Inspector.
            _dayText.color = vm.IsToday ? _color : _noColor;
        }


        public void SetWeatherIcon(Texture2D tex)
        {
            _weatherIcon.ChangeImageSprite(tex);
        }
    }
}
