/*
 * Drives the login opening sequence through Animator states and music loaded from the app server
 * URL. Init must be called first: it fetches the references and raises the effect camera's depth.
 * OpenAnimation plays kaichang_1, waits for that clip's length, then loops kaichang_2 music and
 * enables clicks on the image effect. A tap there runs LoadingAnimation, which plays kaichang_3,
 * waits its length plus 2 seconds, then plays kaichang_6 with looping music and invokes EndAction.
 * CircleAnimation and LoadMainAnimation each play a single state.
 */
using System;
using uFrame.Kernel;
using System.Collections;
using FensaBex.Common;
using UnityEngine;

namespace TaldeTec
{
#pragma warning disable 0649

    public class LoginEffectGui : uFrameComponent
    {
        private GameObject _imageEffect;
        private Animator _animator;
        /// <summary>
        /// Invoked once the tap-triggered sequence reaches its end, after the final animation has
        /// started.
        /// </summary>
        public System.Action EndAction;

        public override void KernelLoading()
        {
            base.KernelLoading();
        }

        protected override void Start()
        {
            base.Start();
        }

        public void Init()
        {
            var refs = GetComponent<GameObjectRef>();
            CameraHelper.Instance.LoginEffectCamera.depth = 3f;
            _imageEffect = refs["ImageEffect"];
            _animator = refs["kaichang"].GetComponent<Animator>();
        }

        // 圆形动画
        public void CircleAnimation()
        {
            _imageEffect.transform.GetComponent<ClickObject>().enabled = false;
            _animator.Play("kaichang_6");
            AudioManager.Instance.PlayMusic($"{UrlHelper.GetAppSeverUrl()}StartUp/Start4.mp3", true, false);
        }

        // 打开动画
        public void OpenAnimation()
        {
            _imageEffect.transform.GetComponent<ClickObject>().enabled = false;
            // Clicks stay disabled until CoroutineAnimation finishes the first clip, so a tap
            // cannot cut the intro short.
            _imageEffect.transform.GetComponent<ClickObject>().ClickDownCallBack +=
                new Delegates.NotifierString(LoadingAnimation);

            _animator.Play("kaichang_1");
            var oneAnimTime = GetAniLength("kaichang_1");
            AudioManager.Instance.PlayMusic($"{UrlHelper.GetAppSeverUrl()}StartUp/Start1.mp3", true, false);
            StartCoroutine(CoroutineAnimation(oneAnimTime));
        }

        /// <summary>
        /// Returns the length of the last clip whose name matches. With no match it returns 0, so a
        /// coroutine given that value does not wait.
        /// </summary>
        private float GetAniLength(string effectName)
        {
            float length = 0;
            foreach (var item in _animator.runtimeAnimatorController.animationClips)
            {
                if (item.name == effectName)
                    length = item.length;
            }

            return length;
        }

        private IEnumerator CoroutineAnimation(float time)
        {
            yield return new WaitForSeconds(time);
            _animator.Play("kaichang_2");
            // This music loops while the sequence waits for the tap.
            AudioManager.Instance.PlayMusic($"{UrlHelper.GetAppSeverUrl()}StartUp/Start2.mp3", true, false).mAudioSource.loop = true;

            _imageEffect.transform.GetComponent<ClickObject>().enabled = true;
        }

        public void EndAnimation()
        {
            _imageEffect.SetActive(true);
            _animator.Play("kaichang_6");
            AudioManager.Instance.PlayMusic($"{UrlHelper.GetAppSeverUrl()}StartUp/Start4.mp3", true, false).mAudioSource.loop = true;
        }

        public void LoadMainAnimation()
        {
            _animator.Play("kaichang_7");
        }

        public void LoadingAnimation(string name)
        {
            OnClickDownBoll(name);
        }

        private void OnClickDownBoll(string name)
        {
            // Removing a new delegate instance works because delegate equality compares target and
            // method, so the tap handler runs once per OpenAnimation.
            _imageEffect.transform.GetComponent<ClickObject>().ClickDownCallBack -=
                new Delegates.NotifierString(LoadingAnimation);

            _imageEffect.transform.GetComponent<ClickObject>().enabled = false;
            _animator.Play("kaichang_3");
            var threeAnimtime = GetAniLength("kaichang_3");
            AudioManager.Instance.PlayMusic($"{UrlHelper.GetAppSeverUrl()}StartUp/Start3.mp3", true, false);
            // For a 3-second kaichang_3 clip, BollAnima runs after 5 seconds.
            StartCoroutine(EndingAnimation(threeAnimtime + 2));
        }

        private IEnumerator EndingAnimation(float time)
        {
            yield return new WaitForSeconds(time);
            BollAnima();
        }

        private void BollAnima()
        {
            // EndAnimation runs before EndAction, so the final state is already playing when
            // callers react.
            EndAnimation();
            EndAction?.Invoke();
        }
    }
}
