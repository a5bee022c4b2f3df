/*
 * Base classes for the three scenes, each naming TaldeTecKernelScene as its kernel scene and
 * exposing its settings object through a typed property.
 */
namespace TaldeTec
{
    using UnityEngine;
    using uFrame.Kernel;
    using uFrame.IOC;

    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Bindings;

    public class StartupBase : Scene {
        public override string DefaultKernelScene { 
            get  {
                return "TaldeTecKernelScene";
            }
        }

        /// <summary>
        /// Reads _SettingsObject with an as cast, so it returns null when the stored object is
        /// missing or of another type; the setter accepts any StartupSettings, including null.
        /// </summary>
        public virtual StartupSettings Settings
        {
            get { return _SettingsObject as StartupSettings; }
            set { _SettingsObject = value; }
        }
    }

    public class MainBase : Scene {
        public override string DefaultKernelScene { 
            get  {
                return "TaldeTecKernelScene";
            }
        }

        public virtual MainSettings Settings
        {
            get { return _SettingsObject as MainSettings; }
            set { _SettingsObject = value; }
        }
    }

    public class CheckForUpdatesBase : Scene {
        public override string DefaultKernelScene { 
            get  {
                return "TaldeTecKernelScene";
            }
        }

        public virtual CheckForUpdatesSettings Settings
        {
            get { return _SettingsObject as CheckForUpdatesSettings; }
            set { _SettingsObject = value; }
        }
    }

    /// <summary>
    /// Scene for CheckForUpdates
    /// </summary>
    public class CheckForUpdates : CheckForUpdatesBase
    {
    }
}
