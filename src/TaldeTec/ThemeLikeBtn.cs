

/*
 * Implements a clickable like button for one route: it shows a liked or a not-liked object and a
 * like count, with both the state and the count fetched from LoveService for the stored route id.
 */
namespace TaldeTec
{
    using System;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    
    public class ThemeLikeBtn : ThemeLikeBtnBase, IPointerClickHandler 
    {
        private int routeId;
        public GameObject Like;
        public GameObject NotLike;
        public Text SumText;

        public override void Awake()
        {
            base.Awake();
        }

        /// <summary>
        /// Call this before SetLike or before a click can happen; otherwise routeId stays 0.
        /// </summary>
        public void SetRouteId(int id) {
            routeId = id;
        }

        /// <summary>
        /// This is async void, so callers cannot await it; both queries finish before any UI object
        /// is changed.
        /// </summary>
        public async void SetLike()
        {
            var isLike = await LoveService.Instance.GetLove(LoveType.Route, routeId);
            var sum = await LoveService.Instance.GetLoveNums(LoveType.Route, routeId);
            Like.SetActive(isLike);
            NotLike.SetActive(!isLike);
            SumText.text = sum.ToString();
        }

        public async void OnPointerClick(PointerEventData eventData)
        {
            // The state returned by SetLove decides which object is shown, and the count is then
            // fetched again.
            var result = await LoveService.Instance.SetLove(LoveType.Route, routeId);
            Like.SetActive(result);
            NotLike.SetActive(!result);
            var sum = await LoveService.Instance.GetLoveNums(LoveType.Route, routeId);
            SumText.text = sum.ToString();
        }
    }
}
