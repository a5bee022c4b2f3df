/*
 * Shows one route-station notice panel at a time, chosen by how near the user is to the route, and
 * drives the route audio queue. Awake indexes the serialized panels by their NearbyCenterType.
 * KernelLoaded subscribes to named notifications on RouteStationCtrl and to MapService stay
 * events. Each handler picks a panel, fills it with travel info and site data awaited from
 * LineService, closes whichever panel is open and opens the chosen one. Update polls the
 * controller's audio every frame unless the notice is closed or delayed, and clears queued audio
 * while audio is forbidden.
 */
using FensaBex.Common;
using static FensaBex.Common.Delegates;
using System;
using System.Collections;
using System.Collections.Generic;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class RouteStationNotice : uFrameComponent
    {
        /// <summary>
        /// Each panel must carry a distinct NearbyCenterType, or Dictionary.Add in Awake throws;
        /// Unreachable, JustArrived and WithinRange are looked up directly, so a missing one throws
        /// KeyNotFoundException.
        /// </summary>
        [SerializeField]
        RouteStationNoticeBaseView[] views;

        /// <summary>
        /// Container shown or hidden according to the controller's AbleToOpen each time a panel
        /// opens.
        /// </summary>
        [SerializeField]
        Transform top;

        /// <summary>
        /// Last proximity state handled; later refreshes use it as the key into viewDic, and
        /// ChangeType copies it back to the controller.
        /// </summary>
        NearbyCenterType nearbyCenterType;
        Dictionary<NearbyCenterType, RouteStationNoticeBaseView> viewDic = new Dictionary<NearbyCenterType, RouteStationNoticeBaseView>();
        RouteStationCtrl routeStationCtrl;
        /// <summary>
        /// Set by Close and cleared by every handler that reopens a panel; while true, Update does
        /// no audio work.
        /// </summary>
        bool isClose;
        /// <summary>
        /// True while the user stays at a site or explore point, or when "stopLineAudio" passes
        /// true; while set, no audio is queued or played.
        /// </summary>
        bool forbidenAudioPlay;
        /// <summary>
        /// True only during DelayToShow's six-second wait, which pauses Update's audio polling.
        /// </summary>
        bool isDelay;

        protected void Awake()
        {
            for (int i = 0; i < views.Length; i++)
            {
                viewDic.Add(views[i].NearbyCenterType, views[i]);
            }
        }

        /// <summary>
        /// The parameter is the pause flag, and audio is stopped both when pausing and when
        /// resuming.
        /// </summary>
        void OnApplicationPause(bool focus)
        {
            routeStationCtrl.StopAudio();
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            routeStationCtrl = CoreMgr.Instance.GetController<RouteStationCtrl>("RouteStationCtrl");
            // These string keys must match the ones passed to RemoveObserver in OnDestroy, or the
            // handlers stay attached.
            routeStationCtrl.AddObserver("nearByCenterType", ChangeType);
            routeStationCtrl.AddObserver("closeRouteStationNotice", Close);
            routeStationCtrl.AddObserver("refreshRouteStaionNotice", RefreshViewWhenEnterSite);
            routeStationCtrl.AddObserver("resetTravelInfoWhenChangeLine", ResetTravelInfoWhenChangeLine);
            routeStationCtrl.AddObserver("stopLineAudio", StopAudio);
            // Both stay events share one handler, so arriving at either a site or an explore point
            // forbids audio.
            MapService.Instance.OnStaySiteChanged += OnStayChanged;
            MapService.Instance.OnStayExploreChanged += OnStayChanged;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The controller exists only after KernelLoaded; nulling it afterwards makes a
            // repeated call skip the unsubscribe.
            if (routeStationCtrl != null)
            {
                routeStationCtrl.StopAudio();
                routeStationCtrl.RemoveObserver("nearByCenterType", ChangeType);
                routeStationCtrl.RemoveObserver("closeRouteStationNotice", Close);
                routeStationCtrl.RemoveObserver("refreshRouteStaionNotice", RefreshViewWhenEnterSite);
                routeStationCtrl.RemoveObserver("resetTravelInfoWhenChangeLine", ResetTravelInfoWhenChangeLine);
                routeStationCtrl.RemoveObserver("stopLineAudio", StopAudio);
                routeStationCtrl = null;
            }
            MapService.Instance.OnStaySiteChanged -= OnStayChanged;
            MapService.Instance.OnStayExploreChanged -= OnStayChanged;
        }

        /// <summary>
        /// Hides every panel and drops queued audio, but re-allows audio so the next opened panel
        /// can speak again.
        /// </summary>
        void Close(object[] args)
        {
            isClose = true;
            CloseOpenView();
            routeStationCtrl.ClearAudio();
            forbidenAudioPlay = false;
            this.StopAllCoroutines();
            // StopAllCoroutines can kill DelayToShow before it resets the flag, so it is reset
            // here by hand.
            isDelay = false;
        }

        /// <summary>
        /// Holds isDelay true for six seconds, during which Update skips audio.
        /// </summary>
        IEnumerator DelayToShow()
        {
            isDelay = true;
            yield return new WaitForSeconds(6);
            isDelay = false;
        }

        void StopAudio(object[] args)
        {
            // args[0] must be a bool; true also clears queued audio, while false only re-enables
            // playing.
            forbidenAudioPlay = (bool)args[0];
            if(forbidenAudioPlay)
            {
                routeStationCtrl.ClearAudio();
            }
        }

        /// <summary>
        /// args[0] is the new NearbyCenterType; Unreachable first waits out the six-second delay.
        /// Nothing is shown without a route line or for WithinRange. WithinRange can still result
        /// from the fallback below: with JustArrived and a first site whose is_complete is true,
        /// the state becomes WithinRange and that panel gets SetSite(null, firstSite).
        /// </summary>
        async void ChangeType(object[] args)
        {
            var type = (NearbyCenterType)args[0];
            isDelay = false;
            // Cancels a delay started by an earlier call, so only the newest change waits.
            this.StopAllCoroutines();
            if (type == NearbyCenterType.Unreachable && !isDelay)
            {
                await this.StartCoroutine(DelayToShow());
            }
            if(routeStationCtrl.LineService.HaveRouteLine && type != NearbyCenterType.WithinRange)
            {
                isClose = false;
                nearbyCenterType = type;
                Debugger.Log($"nearbyCenterType = {nearbyCenterType}");
                if (nearbyCenterType == NearbyCenterType.Unreachable || nearbyCenterType == NearbyCenterType.JustArrived)
                {
                    // Travel info is refetched for Unreachable and JustArrived only, and then
                    // pushed into both of those panels.
                    routeStationCtrl.TravelInfo = await routeStationCtrl.LineService.GetTravelInfo();
                    RerefreshTravelInfoView();
                }
                // Unreachable queues the not-arrived audio and JustArrived the welcome audio;
                // other types queue nothing.
                if (!forbidenAudioPlay)
                {
                    if (nearbyCenterType == NearbyCenterType.Unreachable)
                    {
                        routeStationCtrl.AddNotArriveAudio();
                    }
                    if (nearbyCenterType == NearbyCenterType.JustArrived)
                    {
                        routeStationCtrl.AdWelcomeAudio();
                    }
                }
                var view = viewDic[nearbyCenterType];
                if (nearbyCenterType == NearbyCenterType.JustArrived)
                {
                    var firstSite = await routeStationCtrl.LineService.GetFirstNoCompleteSite();
                    if (firstSite != null)
                    {
                        if (!firstSite.is_complete)
                        {
                            view.SetSite(firstSite, null);
                        }
                        else
                        {
                            nearbyCenterType = NearbyCenterType.WithinRange;
                            view = viewDic[nearbyCenterType];
                            view.SetSite(null, firstSite);
                        }
                    }
                }

                // Closing first keeps only one panel visible.
                CloseOpenView();
                view.Open();
                top.transform.IntheScreen(routeStationCtrl.AbleToOpen);
                // Publishes the final state to the controller, which may be WithinRange after the
                // fallback.
                routeStationCtrl.nearbyCenterType = nearbyCenterType;
            }
        }

        /// <summary>
        /// Reuses the last nearbyCenterType instead of an argument. Unlike ChangeType, it neither
        /// checks HaveRouteLine nor writes the state back to the controller.
        /// </summary>
        async void ResetTravelInfoWhenChangeLine(object[] args)
        {
            isDelay = false;
            this.StopAllCoroutines();
            if (nearbyCenterType == NearbyCenterType.Unreachable && !isDelay)
            {
                await this.StartCoroutine(DelayToShow());
            }
            isClose = false;
            if (nearbyCenterType == NearbyCenterType.WithinRange)
            {
                // A user already within range is moved back to the welcome panel, so the new
                // line's intro shows there.
                nearbyCenterType = NearbyCenterType.JustArrived;
            }
            routeStationCtrl.TravelInfo = await routeStationCtrl.LineService.GetTravelInfo();
            RerefreshTravelInfoView();

            // Intro audio is queued even when audio is forbidden; Update then clears it on the
            // next frame.
            routeStationCtrl.AddIntroAudio();

            RouteStationNoticeBaseView tempView = viewDic[nearbyCenterType];
            // Here Unreachable also runs the site check, so its panel receives SetSite(firstSite,
            // null) as well.
            if (nearbyCenterType == NearbyCenterType.JustArrived || nearbyCenterType == NearbyCenterType.Unreachable)
            {
                var firstSite = await routeStationCtrl.LineService.GetFirstNoCompleteSite();
                if (firstSite != null)
                {
                    if (!firstSite.is_complete)
                    {
                        tempView.SetSite(firstSite, null);
                    }
                    else
                    {
                        nearbyCenterType = NearbyCenterType.WithinRange;
                        tempView = viewDic[nearbyCenterType];
                        tempView.SetSite(null, firstSite);
                    }
                }
            }

            CloseOpenView();
            tempView.Open();
            top.transform.IntheScreen(routeStationCtrl.AbleToOpen);
        }

        /// <summary>
        /// args[0] is the entered site id. An id of zero or less resets the flags but leaves the
        /// panels untouched.
        /// </summary>
        async void RefreshViewWhenEnterSite(object[] args)
        {
            this.StopAllCoroutines();
            isDelay = false;
            isClose = false;
            var siteId = (int)args[0];
            if (siteId <= 0)
            {
                return;
            }
            var view = viewDic[nearbyCenterType];
            this.Publish(new RefreshLineDetailEvent() { UserLineId = routeStationCtrl.LineService.GetChooseUserLineId() });

            // Entering a site moves the welcome state on to WithinRange for this and later
            // refreshes.
            if (nearbyCenterType == NearbyCenterType.JustArrived)
            {
                nearbyCenterType = NearbyCenterType.WithinRange;
            }

            view = viewDic[nearbyCenterType];
            var first = await routeStationCtrl.LineService.GetFirstNoCompleteSite();
            // A first site flagged complete is shown as the next site. Otherwise the current and
            // next sites come from the chosen route's station list, taken as entries 0 and 1 of
            // the returned pair.
            if (first != null && first.is_complete)
            {
                view.SetSite(null, first);
            }
            else
            {
                var sites = await routeStationCtrl.LineService.GetChooseRouteStation();
                var curSite = routeStationCtrl.LineService.GetCurSiteAndNextSite(siteId, sites);
                view.SetSite(curSite[0], curSite[1]);
            }

            CloseOpenView();
            view.Open();
            top.transform.IntheScreen(routeStationCtrl.AbleToOpen);
        }

        /// <summary>
        /// A positive arriveId forbids audio, and a non-positive one allows it again; for example,
        /// leave 5 and arrive 0 re-allows audio. Queued audio is cleared in either case.
        /// </summary>
        private void OnStayChanged(int leaveId, int arriveId)
        {
            forbidenAudioPlay = arriveId > 0;
            Debugger.Log("执行停止语音命令forbidenAudioPlay = " + forbidenAudioPlay);
            routeStationCtrl.ClearAudio();
        }

        void Update()
        {
            if(isClose || isDelay)
            {
                return;
            }
            if(!forbidenAudioPlay)
            {
                routeStationCtrl.CheckAudioPlay();
            }
            else
            {
                routeStationCtrl.ClearAudio();
            }
        }

        /// <summary>
        /// Both proximity panels get the same TravelInfo; the WithinRange panel gets none.
        /// </summary>
        void RerefreshTravelInfoView()
        {
            viewDic[NearbyCenterType.Unreachable].SetData(routeStationCtrl.TravelInfo);
            viewDic[NearbyCenterType.JustArrived].SetData(routeStationCtrl.TravelInfo);
        }

        /// <summary>
        /// Walks the array rather than the dictionary and closes only the panels whose IsOpen flag
        /// is set.
        /// </summary>
        void CloseOpenView()
        {
            for (int i = 0; i < views.Length; i++)
            {
                if (views[i].IsOpen)
                {
                    views[i].Close();
                }
            }
        }
    }
}
