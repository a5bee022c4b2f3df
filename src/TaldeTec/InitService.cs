/*
 * Keeps the device awake at 30 frames per second and moves between scenes in response to events.
 * Startup leads to CheckForUpdates, which leads to main, and a reset event returns to Startup.
 * Each handler publishes an unload command for one scene, then loads the next through a command or
 * ResourceService.Instance.
 */
using System;
using FensaBex.Common;
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class InitService : InitServiceBase
    {
        public void Awake()
        {
            // This caps rendering at 30 frames per second, and NeverSleep keeps the screen from
            // dimming while the app runs.
            Application.targetFrameRate = 30;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<ResetStartupEvent>()
                    .Subscribe(_ =>
                    {
                        ToStartUp();
                    });
            this.OnEvent<StartupCompleteEvent>()
                    .Subscribe(_ =>
                    {
                        ToCheckForUpdatesScene();
                    });
            this.OnEvent<CheckForUpdatesCompleteEvent>()
                .Subscribe(_ =>
                {
                    ToMainScene();
                });

        }
        public override void Loaded()
        {
            base.Loaded();
        }
        private void ToCheckForUpdatesScene()
        {
            this.Publish(new UnloadSceneCommand() { SceneName = "Startup" });
            this.Publish(new LoadSceneCommand() { SceneName = "CheckForUpdates" });
        }
        private void ToMainScene()
        {
            this.Publish(new UnloadSceneCommand() { SceneName = "Startup" });
            ResourceService.Instance.LoadScene("main", null);
        }
        private void ToStartUp()
        {
            this.Publish(new UnloadSceneCommand() { SceneName = "CheckForUpdates" });
            ResourceService.Instance.LoadScene("Startup", null);

        }
    }
}
