/*
 * Holds the current travel info and a first-in-first-out queue of route voice clips, plays one
 * clip at a time, and re-posts route-station commands as notifications of the same name.
 * TravelInfo is loaded asynchronously in Awake, so the Add audio methods do nothing until it
 * arrives. Callers enqueue clips with those methods and then call CheckAudioPlay. Each finished
 * clip is dequeued in the playback callback, and isAudioPlay blocks a second clip from starting in
 * the meantime.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteStationCtrl : ControllerBase
    {
        public LineService LineService;
        /// <summary>
        /// 正当前进程
        /// </summary>
        public TravelInfoDto TravelInfo { get; set; }

        /// <summary>
        /// The front entry is the clip currently playing; it stays in the queue until its
        /// completion callback dequeues it.
        /// </summary>
        public Queue<string> AudioQueue = new Queue<string>();

        public bool AbleToOpen
        {
            get
            {
                return LineService.HaveRouteLine;
            }
        }

        public NearbyCenterType nearbyCenterType { get; set; }

        private AudioHelper audioHelper;

        /// <summary>
        /// 是否正在播放
        /// </summary>
        private bool isAudioPlay;

        private async void Awake()
        {
            cache = true;
            LineService = uFrame.Kernel.uFrameKernel.Container.Resolve<LineService>();
            TravelInfo = await LineService.GetTravelInfo();
        }

        /// <summary>
        /// Skips empty URLs with a warning and skips clips already in the queue, then returns
        /// whether the clip was added. Adding the same intro twice queues it once.
        /// </summary>
        private bool AddAudio(string audio)
        {
            if (!string.IsNullOrEmpty(audio))
            {
                if (!AudioQueue.Contains(audio))
                {
                    AudioQueue.Enqueue(audio);
                    return true;
                }
            }
            else
            {
                Debugger.LogWarning("音频配置为空");
            }
            return false;
        }

        public void AddIntroAudio()
        {
            if (TravelInfo == null)
                return;
            AddAudio(TravelInfo.intro_audio);
        }

        public void AddNotArriveAudio()
        {
            if (TravelInfo == null)
                return;
            AddAudio(TravelInfo.not_arrive_audio);
        }

        /// <summary>
        /// 当前所在地区的欢迎语音
        /// </summary>
        public void AdWelcomeAudio()
        {
            if (TravelInfo == null)
                return;
            AddAudio(TravelInfo.voice_url);
        }

        public void CheckAudioPlay()
        {
            if (AudioQueue.Count == 0 || isAudioPlay)
                return;
            // Peek is used rather than Dequeue: the clip leaves the queue only when playback
            // finishes, so a stop in between clears it together with the rest.
            string voice = AudioQueue.Peek();
            isAudioPlay = true;
            audioHelper = AudioManager.Instance.PlayAudio(voice, true, () =>
            {
                AudioQueue.Dequeue();
                Debugger.Log("行程语音播完");
                isAudioPlay = false;
            });

        }

        /// <summary>
        /// 停止播放并清空队列
        /// </summary>
        public void StopAudio()
        {
            // Acts only while a clip is playing, and unlike ClearAudio it keeps the audioHelper
            // reference.
            if (audioHelper != null && isAudioPlay)
            {
                audioHelper.Stop();
                AudioQueue.Clear();
                isAudioPlay = false;
                Debugger.Log("停止行程语音");
            }
        }

        public void ClearAudio()
        {
            // Stops playback and empties the queue whenever a helper exists, even if nothing is
            // playing, then drops the helper.
            if (audioHelper != null)
            {
                audioHelper.Stop();
                AudioQueue.Clear();
                isAudioPlay = false;
                audioHelper = null;
            }
        }

        public override object ExecuteCommand(string cmdName, params object[] cmdArgs)
        {
            switch (cmdName)
            {
                case "nearByCenterType":
                    PostNotification("nearByCenterType", cmdArgs);
                    break;
                case "resetTravelInfoWhenChangeLine":
                    PostNotification("resetTravelInfoWhenChangeLine", cmdArgs);
                    break;
                case "closeRouteStationNotice":
                    PostNotification("closeRouteStationNotice", cmdArgs);
                    break;
                case "stopLineAudio":
                    PostNotification("stopLineAudio", cmdArgs);
                    break;
                case "refreshRouteStaionNotice":
                    PostNotification("refreshRouteStaionNotice", cmdArgs);
                    break;
            }
            return base.ExecuteCommand(cmdName, cmdArgs);
        }
    }
}
