/*
 * Registers the app's shared services with the uFrame container once base.Load has run. Each
 * service is built with a constructor call and registered by its type. The weather feature also
 * gets a view-model manager and a controller, so WeatherViewModel instances are tracked like those
 * of the generated loaders. Later injection can only resolve what a loader has registered, so a
 * new shared service has to be added to a loader like this one before anything injects it.
 */
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Json;

namespace TaldeTec
{
    /// <summary>
    /// 公共类，包含一些公共服务
    /// </summary>
    public class CommonLoader : CommonLoaderBase
    {
        public override void Load()
        {
            base.Load();

            //socket 服务
            this.Container.RegisterService(new SocketService());

            //数据持久化 服务
            this.Container.RegisterService(new PersistenceService());

            //配置 服务
            this.Container.RegisterService(new SettingService());

            //lbs 服务
            this.Container.RegisterService(new LBSService());

            //天气 服务
            this.Container.RegisterService(new WeatherService());
            this.Container.RegisterViewModelManager<WeatherViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<WeatherViewModel>());
            this.Container.RegisterController(this.Container.CreateInstance<WeatherController>());

            //加载到AR场景
            this.Container.RegisterService(new LoadToARSceneService());

            //Gui 服务
            this.Container.RegisterService(new GuiService());

            //public 服务
            this.Container.RegisterService(new CommonService());

            //Pay 服务
            this.Container.RegisterService(new PayService());

            //Visitor 服务
            this.Container.RegisterService(new VisitorService());

            // 游览service
            this.Container.RegisterService(new BrowseService());

            // 点赞Service
            this.Container.RegisterService(new LoveService());

            // 评论Service
            this.Container.RegisterService(new CommentService());

            // 完成Service
            this.Container.RegisterService(new CompleteService());
        }

    }
}
