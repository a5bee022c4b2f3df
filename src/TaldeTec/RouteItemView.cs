/*
 * Renders one route entry from a MyLineDto and forwards clicks on it. SetData stores the dto and
 * shows or hides parts by scaling them to zero instead of deactivating them. Awake binds the
 * detail button to open ThemeGui with the stored id and binds the empty-state object to open
 * SelfGuideTourGui. A click on the entry passes DataIndex to OnClick.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteItemView : RouteItemViewBase ,IPointerClickHandler
    {
        [SerializeField]
        Toggle chooseToggle;

        [SerializeField]
        Text routeName;

        [SerializeField]
        Text processShow;

        [SerializeField]
        Text intro;

        [SerializeField]
        Text placeCount;

        [SerializeField]
        Text time;

        [SerializeField]
        GameObject detailBtnGo;

        [SerializeField]
        GameObject hasValueGo;

        [SerializeField]
        GameObject hasNoValueGo;

        [SerializeField]
        GameObject placeGo;

        [SerializeField]
        GameObject timeGo;

        /// <summary>
        /// Set by the owner. It is invoked null-conditionally, so a click with no subscriber does
        /// nothing.
        /// </summary>
        public Action<int> OnClick;

        MyLineDto myLineDto;
        /// <summary>
        /// Set by the owner and passed to OnClick unchanged.
        /// </summary>
        public int DataIndex;

        void Awake()
        {
            EventTriggerListener.Get(detailBtnGo).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click", false, null);
                // Reads myLineDto when clicked, so it opens the id from the latest SetData call.
                GuiManager.Instance.Open<ThemeGui>(myLineDto.id);
            };


            EventTriggerListener.Get(hasNoValueGo).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click", false, null);
                GuiManager.Instance.Open<SelfGuideTourGui>();
            };
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            OnClick?.Invoke(DataIndex);
        }

        public void SetData(MyLineDto data)
        {
            this.myLineDto = data;
            // A negative id shows the empty-state object instead of the value object. An id of -1
            // scales hasValueGo to zero and hasNoValueGo to one, while an id of 0 counts as having
            // a value.
            this.hasValueGo.transform.localScale = this.myLineDto.id < 0? Vector3.zero : Vector3.one;
            this.hasNoValueGo.transform.localScale = this.myLineDto.id < 0? Vector3.one : Vector3.zero;

            // The null-or-empty check keeps Equals from running on a null name. Only this one
            // fixed name hides the place, time and detail parts.
            var isHide = !string.IsNullOrEmpty(this.myLineDto.name) && this.myLineDto.name.Equals("随便逛逛");
            this.placeGo.transform.localScale = isHide? Vector3.zero : Vector3.one;
            this.timeGo.transform.localScale = isHide? Vector3.zero : Vector3.one;
            this.detailBtnGo.transform.localScale = isHide? Vector3.zero : Vector3.one;

            this.chooseToggle.isOn = myLineDto.isChoose;
            this.routeName.text = myLineDto.name;
            this.intro.text = myLineDto.title;
            // Shows progress as user sites over total sites, such as "2/5".
            this.processShow.text = $"{myLineDto.user_site_num}/{myLineDto.site_num}";
            this.time.text = myLineDto.playtime;
            this.placeCount.text = myLineDto.site_num.ToString();
        }

    }
}
