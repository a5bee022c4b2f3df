/*
 * Handles the header search bar. Search opens SearchGui unless the user is a visitor.
 * RefreshMainHeaderPlaceTypeEvent, for types listed in PlaceTypeNameMap, publishes
 * SetPlaceBottomEvent, labels the type and swaps the placeholder for the cancel button. Cancel
 * reverses this and publishes ClearTopEvent for Find.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using FensaBex.TaldeTec.View;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace TaldeTec {
    public class MainHeader : uFrameComponent {
        [SerializeField] GameObject searchBtnGo, cancleBtnGo, placeholder;
        [SerializeField] Text placeTypeText;

        void Awake() {
            EventTriggerListener.Get(searchBtnGo).OnClick += (GameObject obj) => {
                if (VisitorService.Instance.IsVisitor(true)) {
                    return;
                }
                GuiManager.Instance.Open<SearchGui>();
            };
            EventTriggerListener.Get(cancleBtnGo).OnClick += (GameObject obj) => {
                this.Publish(new ClearTopEvent() { TopType = PlaceType.Find });
                this.Publish(new SetPlaceListBtnActiveEvent() { IsHide = false });
                placeTypeText.text = "";
                placeholder.SetActive(true);
                cancleBtnGo.SetActive(false);
            };
            this.OnEvent<RefreshMainHeaderPlaceTypeEvent>().Subscribe(p => {
                PlaceType topPlane = p.PlaceType;
                // Types missing from PlaceTypeNameMap are ignored, which also keeps the dictionary
                // lookup below from throwing.
                if (!PlaceService.PlaceTypeNameMap.ContainsKey(topPlane)) {
                    return;
                }
                this.Publish(new SetPlaceBottomEvent() { PlaceType = topPlane });
                cancleBtnGo.SetActive(true);
                placeholder.SetActive(false);
                placeTypeText.text = string.Format("类型：{0}", PlaceService.PlaceTypeNameMap[topPlane]);
            }).DisposeWith(this);
        }
    }
}
