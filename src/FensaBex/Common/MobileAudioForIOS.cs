/*
 * Calls native functions through P/Invoke with "__Internal", which binds to code linked into the
 * iOS app itself. PlayMobileAudio stores the completion callback before starting the native
 * player, and CompleteAudio runs it. InitUnityAudio passes the resource server URL. StartAudio and
 * AudioProgress do nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace FensaBex.Common
{
    class MobileAudioForIOS : MobileAudioInterface
    {
        [DllImport("__Internal")]
        private static extern void _PlayMobileAudio(bool isNetwork,string name);

        [DllImport("__Internal")]
        private static extern void _PauseMobileAudio();

        [DllImport("__Internal")]
        private static extern void _StopMobileAudio();

        [DllImport("__Internal")]
        private static extern void _InitUnityAudio(string headurl);

        [DllImport("__Internal")]
        private static extern void _SetVolume(float volume);

        public override void CompleteAudio()
        {
            completeAudioCallBack?.Invoke();
        }

        public override void InitUnityAudio()
        {
            _InitUnityAudio(UrlHelper.GetResourceSeverUrl());
        }

        public override void PauseMobileAudio()
        {
            _PauseMobileAudio();
        }

        public override void PlayMobileAudio(bool isNetwork, string name, Action callback = null)
        {
            // Replaces any earlier callback, so a track started before the last one completes
            // drops the earlier callback.
            completeAudioCallBack = callback;
            _PlayMobileAudio(isNetwork, name);
        }
        public override void StopMobileAudio()
        {
            _StopMobileAudio();
        }

        public override void StartAudio()
        {
        }

        public override void SetVolume(float value)
        {
            _SetVolume(value);
        }

        public override void AudioProgress()
        {
        }
    }
}
