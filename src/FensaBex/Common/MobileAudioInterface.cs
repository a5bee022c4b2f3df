/*
 * The contract for the platform audio bridges. Because it is a MonoBehaviour, implementations are
 * attached with AddComponent. Implementations store completeAudioCallBack in PlayMobileAudio and
 * run it in CompleteAudio.
 */
using System;
using UnityEngine;

namespace FensaBex.Common
{
    public abstract class MobileAudioInterface:MonoBehaviour
    {
        protected Action completeAudioCallBack;
        public abstract void PlayMobileAudio(bool isNetwork, string name,Action callback = null);

        public abstract void InitUnityAudio();

        public abstract void PauseMobileAudio();

        public abstract void StopMobileAudio();

        public abstract void StartAudio();

        public abstract void CompleteAudio();

        public abstract void AudioProgress();

        public abstract void SetVolume(float value);
    }
}
