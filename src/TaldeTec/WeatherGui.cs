/*
 * Weather screen. Init binds a Weather view model from the resolved WeatherController to View and
 * builds the header, and each data start awaits the controller's refresh before continuing.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;

namespace TaldeTec
{
    public class WeatherGui : BaseGui
    {
        public WeatherView View;
        private WeatherController _controller;
        public override void Init()
        {
            base.Init();
            _controller = uFrame.Kernel.uFrameKernel.Container.Resolve<WeatherController>();
            View.ViewModelObject = _controller.Create("Weather");
            CreateUi(GetComponent<GameObjectRef>());
        }

        private async void CreateUi(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "天气");
        }

        public override async void OnInitDataStart()
        {
            // Unlike the boat ticket screen, the data reloads on every data start.
            await _controller.RefreshData();
            base.OnInitDataStart();
        }


    }
}
