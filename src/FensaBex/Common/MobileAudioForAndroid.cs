/*
 * Forwards playback calls to Java methods on Unity's current Android activity. InitUnityAudio must
 * run first, because it fetches that activity. PlayMobileAudio stores the completion callback, and
 * CompleteAudio later runs it. Stop, Start and AudioProgress do nothing.
 */
using System;
using UnityEngine;

using FensaBex;

namespace FensaBex.Common
{
    class MobileAudioForAndroid : MobileAudioInterface
    {
        private AndroidJavaObject activity = null;
        public override void InitUnityAudio()
        {
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            // Sends the resource server URL to the native player.
            activity.Call("OnInitAudio", UrlHelper.GetResourceSeverUrl());
            
            
        }

        public override void CompleteAudio()
        {
            completeAudioCallBack?.Invoke();
        }

        public override void PlayMobileAudio(bool isNetwork, string name, Action callback = null)
        {
            // Replaces any earlier callback, so a track started before the last one completes
            // drops the earlier callback.
            completeAudioCallBack = callback;
            activity.Call("OnPlayAudio", isNetwork, name);
        }

        public override void PauseMobileAudio()
        {
            activity.Call("OnPauseAudio");
        }

        public override void StopMobileAudio()
        {
        }

        public override void StartAudio()
        { }

        public override void SetVolume(float value)
        {
            activity.Call("SetVolume", value);
        }

        public override void AudioProgress()
        { }
    }
}
