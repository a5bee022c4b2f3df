/*
 * Shows a help panel whose title and body come from ActivityShareService.GetNewYearDisCount:
 * KernelLoading wires the references and back button, Start loads the data, and a coroutine then
 * resizes the scroll content to fit.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using uFrame;
using uFrame.Kernel;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections;

namespace TaldeTec
{
    public class PayDescGui : uFrameComponent
    {
        private Text title;
        private Text context;
        private GameObject backBtn;

        public override void KernelLoading()
        {
            base.KernelLoading();
            var refs = GetComponent<GameObjectRef>();
            title = refs["UserName"].GetComponent<Text>();
            context = refs["Context"].GetComponent<Text>();
            backBtn = refs["Back"].gameObject;
            EventTriggerListener.Get(backBtn).OnClick += OnBack_OnClick;
        }
        protected override void Start()
        {
            base.Start();
            GetData();
        }

        private void OnBack_OnClick(GameObject obj)
        {
            Destroy(gameObject);
        }

        IEnumerator SetContentH()
        {
            yield return new WaitForSeconds(1);
            var refs = GetComponent<GameObjectRef>();
            // Waits one second so the text has laid out, then sets Content's height to its first
            // child's height plus 10; a 300-unit child gives 310.
            var H = refs["Content"].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.y + 10;
            refs["Content"].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, H);
        }

        private async void GetData()
        {
            // The reply is turned to a string and parsed as a flat string map; if the "name" or
            // "interpret" key is missing, the indexers below throw.
            Dictionary<string, string> data = JsonConvert.DeserializeObject<Dictionary<string, string>>((await uFrameKernel.Container.Resolve<ActivityShareService>().GetNewYearDisCount()).ToString());
            title.text = data["name"];
            context.text = data["interpret"];
            StartCoroutine(SetContentH());
        }
    }
}
