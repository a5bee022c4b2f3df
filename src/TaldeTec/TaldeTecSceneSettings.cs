/*
 * Settings classes for the Startup, Main and CheckForUpdates scenes: for each, a base tied to its
 * scene through SceneSettings and an empty subclass that adds no members.
 */
namespace TaldeTec
{
    using UnityEngine;
    using uFrame.Kernel;

    using uFrame.MVVM.Services;

    public class StartupSettingsBase : SceneSettings<Startup> {  
    }

    public class MainSettingsBase : SceneSettings<Main> {  
    }

    public class CheckForUpdatesSettingsBase : SceneSettings<CheckForUpdates> {  
    }

    public class CheckForUpdatesSettings : CheckForUpdatesSettingsBase {
    }

    public class MainSettings : MainSettingsBase {
    }

    public class StartupSettings : StartupSettingsBase {
    }
}
