/*
 * Shows a slide-up card that names a map point and tells the map to single it out. SetArgs reads a
 * type (1 for an explore, 2 for a place) and an id, then InitData loads the names from
 * RouteService or PlaceService and publishes MapOnlyEvent_Send with Open true. The back button
 * publishes the same event with Open false and closes the card. If the card was opened with a
 * third argument, the back button also reopens the scenic spot footer panel.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using TaldeTec;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace FensaBex.TaldeTec.View
{
    public class OnlyPointInfoGui : BaseGui
    {
        private Text NameText;
        private Text RouteText;
        private GameObject closeBtn;

        private int type;
        private int typeId;

        protected RouteService RouteService;
        protected PlaceService PlaceService;
        private bool _fromScenicSpot = false;

        public override void Init()
        {
            ShowStyle = ShowStyle.MoveUp;
            GameObjectRef refs = GetComponent<GameObjectRef>();
            NameText = refs["Name"].GetComponent<Text>();
            RouteText = refs["Route"].GetComponent<Text>();

            EventTriggerListener.Get(refs["Btn"]).OnClick += BackBtn_OnClick;

            RouteService = uFrameKernel.Container.Resolve<RouteService>();
            PlaceService = uFrameKernel.Container.Resolve<PlaceService>();
        }

        public override void SetArgs()
        {
            base.SetArgs();

            // args[0] and args[1] must parse as integers, or int.Parse throws; for a third
            // argument only its presence matters, not its value.
            type = int.Parse(args[0].ToString());
            typeId = int.Parse(args[1].ToString());

            if (args.Length == 3)
            {
                _fromScenicSpot = true;
            }
            InitData(type,typeId);
        }

        async void InitData(int type, int typeId)
        {
            if (type == 1)
            {
                var exploreDto = await RouteService.GetExploreById(typeId);
                // A route id of 0 from the lookup is replaced with route 1, so every explore shows
                // some route name.
                int routeId = await RouteService.GetRouteIdByExploreId(typeId);
                 
                if (routeId==0)
                {
                    routeId = 1;
                }
                var routeDto = await RouteService.GetRouteById(routeId);

                NameText.text = exploreDto.name;
                // Places the route label 50 units to the right of the name's preferred width, e.g.
                // a 200-wide name at x=0 puts the label at x=250.
                RouteText.transform.localPosition = NameText.transform.localPosition + Vector3.right * (NameText.preferredWidth+50);
                RouteText.text = string.Format("所在路线:{0}" , routeDto.name);
            }
            else if (type == 2)
            {
                var placeInfo = await PlaceService.GetPlacesById(typeId, false);
                NameText.text = placeInfo.name;
                RouteText.text = "";
            }

            // The open event goes out after the awaits finish. It is also sent for types other
            // than 1 or 2, whose texts are left untouched.
            MapOnlyEvent_Send e = new MapOnlyEvent_Send();
            e.Type = type;
            e.TypeId = typeId;
            e.Open = true;
            this.Publish(e);
        }


        protected override void OnDestroy()
        {
            base.OnDestroy();
           
        }

        private void Update()
        {

        }

        private void BackBtn_OnClick(GameObject obj)
        {
            MapOnlyEvent_Send e = new MapOnlyEvent_Send();
            e.Type = type;
            e.TypeId = typeId;
            e.Open = false;
            this.Publish(e);

            GuiManager.Instance.CloseBack(this); 
            BackMainKnapsack();
        }

        void BackMainKnapsack()
        {
            if (_fromScenicSpot)
            {
                _fromScenicSpot = false;
                this.Publish(new OpenMainFooterPanelEvent()
                {
                    PanelType = FooterPanelType.ScenicSpot
                });
            }
        }
    }
}
