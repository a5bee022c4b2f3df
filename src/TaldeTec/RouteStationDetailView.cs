/*
 * Shows the chosen route's detail: its name, a progress bar and text counting completed stations,
 * and one item per station. SetData fetches the route from LineService. When the route id differs
 * from the one last shown, it rebuilds every station item; for the same route it only refreshes
 * each item's completion status. The voice toggle publishes ChangeAutoVoiceEvent, and the More
 * button hands control back to the owning RouteStationsGui to show the line list. Init must run
 * before SetData, since it resolves the service and looks up every child widget.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteStationDetailView : uFrameComponent
    {
        /// <summary>
        /// Scroll content that RouteStationsGui registers with its scroll rect under this object's
        /// name, so the GUI can switch to this view.
        /// </summary>
        public RectTransform Content;
        public RouteStationsGui Father;
        LineService lineService;

        /// <summary>
        /// Starts at 0, so the first route loaded with a nonzero id always gets a full rebuild.
        /// </summary>
        int currentLineId;

        RectTransform childContent;
        RectTransform stationView;

        Text routeName;
        Text processText;

        Slider process;

        Toggle voiceToggle;

        [SerializeField] ItemList itemlist;


        public void Init()
        {
            lineService = uFrameKernel.Container.Resolve<LineService>();

            var gameObjectRef = GetComponent<GameObjectRef>();
            routeName = gameObjectRef["RouteName"].GetComponent<Text>();
            process = gameObjectRef["Process"].GetComponent<Slider>();
            processText = gameObjectRef["ProcessText"].GetComponent<Text>();
            stationView = gameObjectRef["StationView"].transform.rectTransform();
            voiceToggle = gameObjectRef["VoiceToggle"].GetComponent<Toggle>();
            voiceToggle.onValueChanged.AddListener(VoiceToggleChanged);
            EventTriggerListener.Get(gameObjectRef["More"]).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                Father.OpenListView();
            };
            this.OnEvent<ShowStationPosEvent>().Subscribe(p =>
            {
                LayoutRebuilder.ForceRebuildLayoutImmediate(stationView);
            }).DisposeWith(this);
        }

        /// <summary>
        /// A null route leaves the view and its visibility as they were. Example: loading id 7
        /// twice redraws the stations on the first call and only updates their statuses on the
        /// second. The view is activated only after the data arrives.
        /// </summary>
        public async void SetData(int lineId, bool refreshToggle)
        {
            RouteStationDto data = await lineService.GetRouteStation(lineId);

            if (data == null)
            {
                return;
            }

            if (currentLineId != data.id)
            {
                currentLineId = data.id;
                RefreshData(data);
            }
            else
            {
                RefreshStationStatus(data);
            }

            if (refreshToggle)
            {
                // Setting isOn to true fires VoiceToggleChanged only when the toggle was off,
                // which publishes the auto-voice event.
                voiceToggle.isOn = true;
            }
            
            gameObject.SetActive(true);
        }

        void RefreshData(RouteStationDto data)
        {
            routeName.text = data.name;
            stationSum = data.sites.Length;
            itemlist.Reset();

            var length = data.sites.Length;
            int passCount = 0;
            for (int i = 0; i < length; i++)
            {
                // DrawStation reads this field, so it must be set before each Refresh call; it is
                // true only for the last index.
                isLastItem = (i == length - 1);
                if (data.sites[i].is_complete)
                {
                    passCount += 1;
                }

                itemlist.Refresh<StationSite>(i, data.sites[i], DrawStation);
            }

            processText.text = $"({passCount}/{length})";
            // The float casts avoid integer division: 3 of 5 completed gives "(3/5)" and a slider
            // value of 0.6.
            process.value = (float)passCount / (float)length;
            LayoutRebuilder.ForceRebuildLayoutImmediate(stationView);
        }

        void RefreshStationStatus(RouteStationDto data)
        {
            var length = data.sites.Length;
            int passCount = 0;

            for (int i = 0; i < data.sites.Length; i++)
            {
                if (data.sites[i].is_complete)
                {
                    passCount += 1;
                }

                itemlist.RefreshData<StationSite>(i, data.sites[i], RefreshStationItem);
            }

            processText.text = $"({passCount}/{length})";
            process.value = (float)passCount / (float)length;
        }

        int stationSum;
        bool isLastItem;

        void DrawStation(StationSite site, GameObject obj)
        {
            // The second flag is true when the site's order equals the station count, e.g. order 5
            // on a 5-station route.
            obj.GetComponent<RouteStationItem>().SetStation(site, stationSum == site.order, isLastItem);
        }

        void RefreshStationItem(int n, StationSite site, GameObject obj)
        {
            obj.GetComponent<RouteStationItem>().RefreshStatus(site);
        }

        float spaceHight = 40f;

        void VoiceToggleChanged(bool isOn)
        {
            this.Publish<ChangeAutoVoiceEvent>(new ChangeAutoVoiceEvent
            {
                isOn=isOn
            });
        }
    }
}
