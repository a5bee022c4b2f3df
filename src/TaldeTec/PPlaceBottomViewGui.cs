/*
 * Fills the bottom-sheet list for a place type. SetRuleAsync looks up the type's rule entries in
 * PlaceService.PublicPlaceRelationship. With two or more entries it shows the HadRule panel and a
 * row of tab buttons, otherwise the Rule panel. If entries exist it loads public places for the
 * first entry, and if there are none it loads all places. Each load sorts by distance and reloads
 * the TableView that isRule selects. Both tables share OnItemCallBack and OnClickBack, which read
 * publicPlaceDatas when ruleDatas is non-null and placeDatas otherwise.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using Object = UnityEngine.Object;

namespace TaldeTec
{
	public class PPlaceBottomViewGui : uFrameComponent
	{
		public Transform Top;

		/// <summary>
		/// 规则列表面板
		/// </summary>
		public RectTransform RuleContent;
		/// <summary>
		/// 已开启规则列表面板
		/// </summary>
		public RectTransform HadRuleContent;

		/// <summary>
		/// Public so MainPlaceBottomView can hook their clicks; Awake reassigns both from refs.
		/// </summary>
		public GameObject downClickBtn;
		public GameObject upClickBtn;

		private List<PlaceService.PublicPlaceData> publicPlaceDatas;

        private List<PlaceService.PlaceData> placeDatas;
        private TableView tableViewHadRule;
        private TableView tableView;

        private GameObject trafficline;
        private GameObject hadRule;
        private GameObject rule;
        private Image placeIcon;
        private Text placeTitle;

		private ItemList itemlistBtns;

		private GameObjectRef refs;

        private List<PlaceService.RuleData> ruleDatas;
		private bool isRule;

		/// <summary>
		/// Each load raises this before its await, and a load whose id is no longer current returns
		/// before reloading a table.
		/// </summary>
		private int loadRequestId;

        public Action UpdateHeaderPos;

        private void Awake()
        {
            // refs doubles as a done flag, so the lookups and table hooks run only once.
            if (refs == null)
            {
                refs = GetComponent<GameObjectRef>();
                hadRule = refs["HadRule"];
                rule = refs["Rule"];
                trafficline = refs["Trafficline"];
                placeIcon = refs["PlaceIcon"].GetComponent<Image>();
                placeTitle = refs["PlaceTitle"].GetComponent<Text>();
                RuleContent = refs["RuleContent"].GetComponent<RectTransform>();
                HadRuleContent = refs["HadRuleContent"].GetComponent<RectTransform>();

                itemlistBtns = refs["btns"].GetComponent<ItemList>();

                tableViewHadRule = refs["TableViewHadRule"].GetComponent<TableView>();
                tableViewHadRule.SetItemCallBack += OnItemCallBack;
                tableViewHadRule.SetOnClickBack += OnClickBack;
                // Both tables start with zero rows until a load calls ReLoad.
                tableViewHadRule.InitList(0);


                tableView = refs["TableView"].GetComponent<TableView>();
                tableView.SetItemCallBack += OnItemCallBack;
                tableView.SetOnClickBack += OnClickBack;
                tableView.InitList(0);

                downClickBtn = refs["DownClickBtn"];
                upClickBtn = refs["UpClickBtn"];
            }

            var setPlaceBottomObserve = this.OnEvent<SetPlaceBottomEvent>();
            // Updates the title and icon from the type's entries in PlaceTypeNameMap and
            // PlaceTypeIconMap; the icon keeps its old sprite when the texture load yields null.
            setPlaceBottomObserve.Subscribe(async p =>
            {
                placeTitle.text = string.Format("已开启【{0}】点位，可在【搜索】中关闭",PlaceService.PlaceTypeNameMap[p.PlaceType]); 

				var sp = await ResourceService.Instance.LoadTexture2DAsync(PlaceService.PlaceTypeIconMap[p.PlaceType]);
	                if (sp != null)
	                {
		                FensaBex.Common.UnityUtils.ChangeImageSprite(placeIcon,sp);
		                placeIcon.SetNativeSize();
	                }
            }).DisposeWith(this);
        }

        /// <summary>
        /// Toggled by MainPlaceBottomView's drag state callbacks.
        /// </summary>
        public void SetDownBtnActive(bool active)
        {
            downClickBtn.SetActive(active);
        }

        public void SetUpBtnActive(bool active)
        {
            upClickBtn.SetActive(active);
        }

        /// <summary>
        /// 改变header的透明度
        /// </summary>
        /// <param name="a"></param>
        public void SetHeaderImageAlpha(float a)
        {
            
        }

        /// <summary>
        /// 选择点位类型，刷新列表
        /// </summary>
        /// <param name="placeType"></param>
        public void SetRuleAsync(PlaceType placeType)
        {
			if(PlaceService.PublicPlaceRelationship.ContainsKey(placeType))
				ruleDatas = PlaceService.PublicPlaceRelationship[placeType];
			else
				ruleDatas = null;
				// isRule is true for no entries or a single one: null or 1 entry shows the Rule
				// panel, while 3 entries show HadRule. The published panel name must match one
				// registered with RelationshipScrollRect.
				isRule =ruleDatas == null || ruleDatas.Count <= 1;
            hadRule.SetActive(!isRule);
            rule.SetActive(isRule);
            if(!isRule)
            {
				Publish(new ResetDragNestContentEvent { PanelName = "HadRule" });
			}
			else
			{
				Publish(new ResetDragNestContentEvent { PanelName = "Rule" });
			}
			// Tab buttons are rebuilt for every rule entry, so a single entry still gets one
			// button.
			itemlistBtns.Reset();
            if (ruleDatas != null)
            {                
				for (int i = 0; i < ruleDatas.Count; i++) {
					itemlistBtns.Refresh(i,i,OnPublicPlaceRuleItem);
				}
                // The first entry's places load at once; a tab click later swaps them.
                if (ruleDatas.Count > 0)
                    SetPublicPlace(ruleDatas[0].index);
            }
            else
            {
                SetPlace();
            }
        }

        void OnPublicPlaceRuleItem(int index, GameObject goItem)
        {
            var curData = ruleDatas[index];
			goItem.GetComponent<Text>().text = curData.data;
			// Tabs sit 140 apart in local x, so index 2 lands at 280.
			goItem.transform.localPosition = new Vector3(index*140,0,0);
			EventTriggerListener.Get(goItem).OnClickCallback = (go) =>
			{
				// Slides the underline to this tab over 0.4 s, then loads the tab's public places;
				// the new request id makes any earlier pending load drop its result.
				trafficline.transform.DOMoveX(goItem.transform.position.x,0.4f);

				SetPublicPlace(curData.index);
			};
			// The first tab gets the underline as soon as it is built.
			if (index == 0)
			{
				trafficline.transform.DOMoveX(goItem.transform.position.x, 0.4f);
			}
			goItem.SetActive(true);
        }

		/// <summary>
		/// 设置点位列表
		/// </summary>
		public async void SetPlace()
		{
			// 获取点位
			placeDatas = new List<PlaceService.PlaceData>();
			// Takes a fresh id. If another load starts during the await, or places is null, this
			// load stops without reloading a table.
			var requestId = ++loadRequestId;
			var places = await PlaceService.Instance.GetAllPlaces();
			if (requestId != loadRequestId)
			{
				return;
			}
			if (places == null)
			{
				return;
			}
			for (int i = 0; i < places.Count; i++)
			{
				var place = new PlaceService.PlaceData();
				place.index = i;
				place.name = places[i].name;
				place.address = places[i].ar_details_image_name;
				place.placeDto = places[i];
				place.dis = MapService.Instance.DistanceLocation(places[i].pos_in_unity_map);
				placeDatas.Add(place);
			}

			for (int i = 0; i < placeDatas.Count; i++)
			{
				float dis = -1f;
				dis = MapService.Instance.DistanceLocation(placeDatas[i].placeDto.pos_in_unity_map);
				placeDatas[i].dis = dis;
			}

			// Sorted ascending by distance, so an entry at −1, the value OnItemCallBack treats as
			// unknown, sorts ahead of any non-negative distance.
			placeDatas.Sort((x, y) => x.dis.CompareTo(y.dis));
            if (!isRule)
            {
                tableViewHadRule.ReLoad(placeDatas.Count);
            }
            else
            {
                tableView.ReLoad(placeDatas.Count);
            }
		}

        /// <summary>
        /// 设置公开场所点位列表
        /// </summary>
        public async void SetPublicPlace(PublicPlaceType publicPlaceType)
        {
            // 获取点位
                  var requestId = ++loadRequestId;
                  // Uses the same request-id guard as SetPlace, and the counter is shared, so only
                  // the latest of the two methods fills a table.
                  var places = await PublicPlaceService.Instance.GetPublicPlacesByType((int)publicPlaceType);
                  if (requestId != loadRequestId)
                  {
                      return;
                  }
            publicPlaceDatas = new List<PlaceService.PublicPlaceData>();
                  for (int i = 0; i < places.Count; i++)
                  {
                      var publicPlace = new PlaceService.PublicPlaceData();
                      publicPlace.index = i;
                      publicPlace.name = places[i].name;
                      publicPlace.address = places[i].address;
                      publicPlace.publicPlaceDto = places[i];
                      publicPlace.dis = MapService.Instance.DistanceLocation(places[i].pos_in_unity_map);
                      publicPlaceDatas.Add(publicPlace);
                  }
            for (int i = 0; i < publicPlaceDatas.Count; i++)
            {
                publicPlaceDatas[i].dis = MapService.Instance.DistanceLocation(publicPlaceDatas[i].publicPlaceDto.pos_in_unity_map);
            }

            // Nearest first, as in SetPlace.
            publicPlaceDatas.Sort((x, y) => x.dis.CompareTo(y.dis));
            // The table is chosen by isRule as it stands when the await finishes. A newer request
            // started in the meantime makes this one return before reloading.
            if (!isRule)
            {
                tableViewHadRule.ReLoad(publicPlaceDatas.Count);
            }
            else
            {
                tableView.ReLoad(publicPlaceDatas.Count);
            }
        }

        /// <summary>
        /// ruleDatas picks the data source, so it must agree with the list loaded last. Public
        /// places show the name and "distance米|address", and plain places show the name and
        /// "distance米". A distance of −1 leaves the number out.
        /// </summary>
        private void OnItemCallBack(GameObject obj, int index)
        {
          
			if (ruleDatas != null)
			{
                obj.transform.Find("ScenicSpot").GetComponent<Text>().text = publicPlaceDatas[index].name;
				var dis = publicPlaceDatas[index].dis;
				if (dis != -1)
				{
					obj.transform.Find("distance").GetComponent<Text>().text = string.Format("{0}米|{1}", dis,publicPlaceDatas[index].address);
				}
				else
				{
					obj.transform.Find("distance").GetComponent<Text>().text = string.Format("{0}", publicPlaceDatas[index].address);
				}
			}
			else
			{
                obj.transform.Find("ScenicSpot").GetComponent<Text>().text = placeDatas[index].name;
				var dis = placeDatas[index].dis;
				if (dis != -1)
				{
					obj.transform.Find("distance").GetComponent<Text>().text = string.Format("{0}米", dis);
				}
				else
				{
					obj.transform.Find("distance").GetComponent<Text>().text = "";
				}
			}
        }

        private void OnClickBack(GameObject obj, int index)
        {
            // Stops here when UserService.IsLiteLock(true) returns true.
            if (UserService.Instance.IsLiteLock(true)) return;

            // Publishes the row's id with the PublicPlace or Place type, chosen by ruleDatas as in
            // OnItemCallBack.
            if (ruleDatas != null)
            {
                Publish(new ClickPoiEvent { ItemType = ClickPoiType.PublicPlace, ItemId = publicPlaceDatas[index].publicPlaceDto.id });
            }
            else
            {
                Publish(new ClickPoiEvent { ItemType = ClickPoiType.Place, ItemId = placeDatas[index].placeDto.id });
            }
        }



	}
}
