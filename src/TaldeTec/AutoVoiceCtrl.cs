/*
 * Routes voice-playback commands. Voice_IsPlaying is re-posted as a notification and also
 * forwarded as stopLineAudio to the RouteStationCtrl controller. The other named commands call the
 * matching LocationManager method to advance, pause, resume or stop queued audio. Every command,
 * known or not, then reaches the base handler.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    public class AutoVoiceCtrl : ControllerBase
    {
        private MapService mapService;
        private void Awake()
        {
            cache = true;
            mapService = uFrame.Kernel.uFrameKernel.Container.Resolve<MapService>(null);
        }

        public override object ExecuteCommand(string cmdName, params object[] cmdArgs)
        {
            switch (cmdName)
            {
                case "Voice_IsPlaying"://判断当前语音是否播放结束
                    PostNotification("Voice_IsPlaying", cmdArgs);
                    // The same arguments pass to RouteStationCtrl, which re-posts them as its own
                    // stopLineAudio notification. That controller must already be registered under
                    // this name.
                    CoreMgr.Instance.GetController<RouteStationCtrl>("RouteStationCtrl").ExecuteCommand("stopLineAudio",cmdArgs);
                    break;
                case "Voice_PlayNextAudio":
                    LocationManager.Instance.SetNext();
                    break;
                case "PauseQueueAudio":
                    LocationManager.Instance.SetPause();
                    break;
                case "ContinuePlay":
                    LocationManager.Instance.SetContinue();
                    break;
                case "Voice_StopPlayAudio":
                    LocationManager.Instance.SetStop();
                    break;
                default:
                    break;
            }
            return base.ExecuteCommand(cmdName, cmdArgs);
        }
    }
}
