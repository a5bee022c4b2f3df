/*
 * A bridge whose methods all do nothing; PlayMobileAudio keeps no callback, so CompleteAudio has
 * nothing to run.
 */
using System;
using UnityEngine;

using FensaBex;

namespace FensaBex.Common
{
    class MobileAudioForEditor : MobileAudioInterface
    {
        public override void CompleteAudio()
        {

        }

        public override void InitUnityAudio()
        {

        }

        public override void PauseMobileAudio()
        {

        }

        public override void PlayMobileAudio(bool isNetwork, string name, Action callback = null)
        {

        }

        public override void StartAudio()
        {

        }

        public override void StopMobileAudio()
        {

        }

        public override void SetVolume(float value)
        {
        }

        public override void AudioProgress()
        {
        }
    }
}
