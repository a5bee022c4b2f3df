/*
 * Fills in two kinds of map popup cards derived from PoiBaseView: one for scenic and public
 * places, and one for line sites that lists their places. InstructionPop calls Init once after
 * creating a card, sets PlaceType and NoneClick, then calls SetData with the DTO. Each card keeps
 * that DTO in fields for its click handlers. A click either opens a detail GUI through GuiManager
 * or publishes MapDiretionEvent to route to the card's position. On a site card, clicking a place
 * link publishes ClickPoiEvent with the id and type looked up by name.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
namespace FensaBex.TaldeTec.View
{
   /// <summary>
   /// 景点
   /// </summary>
   public class PoiPlaceView : PoiBaseView
    {
        private Image _icon;
        private Text _intro;

        private Text  _typeText1;
        private Text _placeName;

        private Text typeLableText;
        
        private GameObject typeLable;
        private GameObject steamerLable;
        private GameObject serviceLable;

        /// <summary>
        /// Only one of this field and _publicPlace is set at a time, because SetData clears both
        /// first.
        /// </summary>
        private PlaceDto _placeDto;
        private PublicPlaceDto _publicPlace; //公共景点

        private AssetCacheService _assetCacheService;

        /// <summary>
        /// Chooses which GUI Place_OnClick opens; it comes from whichever DTO was set last.
        /// </summary>
        private PointInfoWinType _infoWinType;

        public override void Init(GameObjectRef refs)
        {
            base.Init(refs); 
            _assetCacheService = uFrameKernel.Container.Resolve<AssetCacheService>();
            steamerLable = refs["TypeLable1"];
            typeLable = refs["TypeLable"];
            serviceLable = refs["ServiceLable"];
            _icon = refs["PlaceImage"].GetComponent<Image>();
            typeLableText = refs["TypeLableText"].GetComponent<Text>();
            _typeText1 = refs["TypeText1"].GetComponent<Text>();
            _placeName = refs["PlaceName"].GetComponent<Text>();
            _intro = refs["PlaceIntroduction"].GetComponent<Text>();

            EventTriggerListener.Get(refs["DirBtn"]).OnClick += DirBtn;
            // Clicks on the card itself go to Place_OnClick; the direction and close buttons have
            // their own handlers.
            EventTriggerListener.Get(this.gameObject).OnClick+=Place_OnClick;
            EventTriggerListener.Get(refs["Close"]).OnClick +=Close_OnClick;
            
        }

        private void Place_OnClick(GameObject obj)
        {
            // Visitors, and cards opened with NoneClick, get no detail view.
            if (VisitorService.Instance.IsVisitor()) return;
            if(NoneClick) return;
            switch (_infoWinType)
            {
                case PointInfoWinType.Info:
                    // In the Info case, PlaceType picks between the two DTO kinds; the public one
                    // also passes the distance from the current location to its map position.
                    if (PlaceType == PlaceType.Place)
                    {
                        GuiManager.Instance.Open<PlaceInfoGui>(PlaceInfoController.PlaceDataType.Place, _placeDto.id);
                    }
                    else
                    {
                        int dis =MapService.Instance.DistanceLocation(_publicPlace.pos_in_unity_map);
                        GuiManager.Instance.Open<PlaceInfoGui>(PlaceInfoController.PlaceDataType.PublicPlace, _publicPlace.id,_publicPlace.image_text_json,dis );
                    }

                   
                    break;
                case PointInfoWinType.Public:
                    GuiManager.Instance.Open<PublicPlaceInfoGui>(_publicPlace.id);
                    break;
                // Note opens with the public place's name and image text.
                case PointInfoWinType.Note:
                    GuiManager.Instance.Open<NoteGui>(_publicPlace.name,_publicPlace.image_text_json);
                    break;
                case PointInfoWinType.Site:
                    GuiManager.Instance.Open<PublicPlaceInfoGui>(_publicPlace.id);
                    break;
               
            }
        }

        private void Close_OnClick(GameObject obj)
        {
            Close();
        }

       //导航
        private void DirBtn(GameObject obj)
        {
           // Closes the card before asking the map to route.
           Close_OnClick(obj);
            if (_placeDto != null)
            {
                string posMap = _placeDto.pos_in_unity_map;
                string posName = _placeDto.name;
                this.Publish<MapDiretionEvent>(new MapDiretionEvent()
                {
                    PosMap = posMap,
                    PosName = posName
                });
            }
          
            // SetData leaves only one DTO non-null, so only one event is published.
            if (_publicPlace != null)
            {
                string posMap = _publicPlace.pos_in_unity_map;
                string posName = _publicPlace.name;
                this.Publish<MapDiretionEvent>(new MapDiretionEvent()
                {
                    PosMap = posMap,
                    PosName = posName
                });
            }
        }
        /// <summary>
        /// PlaceType, set by InstructionPop before this call, decides how datas[0] is cast, and an
        /// object of the other type makes the cast throw. base.SetData runs only after the icon has
        /// loaded.
        /// </summary>
        public  override async void SetData(params object[] datas)
        {
            _placeDto = null;
            _publicPlace = null;
            if (PlaceType == PlaceType.Place)
            {
               await  SetPlace((PlaceDto)datas[0]);
            }
            else
            {
               await  SetPublicPlace((PublicPlaceDto)datas[0]);
            }
            base.SetData(datas);
        }
        /// <summary>
        /// 景点
        /// </summary>
        private async Task SetPlace(PlaceDto placeDto)
        {
            _placeDto = placeDto;
            if (_placeDto == null)
                return;
            // Stored as an int on PlaceDto and cast here; PublicPlaceDto already holds the enum.
            _infoWinType =(PointInfoWinType) _placeDto.point_info_win_type;
            // The label objects are null-checked here but not in SetPublicPlace.
            if (steamerLable != null)
            {
                steamerLable.SetActive(false);
            }
            if (serviceLable != null)
            {
                serviceLable.SetActive(false);
            }
            if (typeLable != null)
            {
                typeLable.SetActive(true);
            }
        

            _placeName.text = _placeDto.name;

            // Ordinary places always show the same fixed type label.
            typeLableText.text = "景点";

            if (!string.IsNullOrEmpty(_placeDto.intro))
            {
                _intro.SetLastTextomit(_placeDto.intro);
            }
            else
            {
                // An empty intro only logs a warning and leaves the intro text unchanged.
                Debugger.LogWarning($"景点Id为{_placeDto.id}的{{Introduction}}介绍为空！！");
            }
            
            await ShowIcon(_icon, _placeDto.image_name);
            
        }

        private async Task SetPublicPlace(PublicPlaceDto publicPlace)
        {
            _publicPlace = publicPlace;
            if (publicPlace == null) return;
             _infoWinType = publicPlace.point_info_win_type;
            // A Steamer place shows the steamer label, a Service place the service label, and any
            // other type the general type label.
            steamerLable.SetActive(publicPlace.type == (int) PublicPlaceType.Steamer);
            serviceLable.SetActive(publicPlace.type == (int) PublicPlaceType.Service);
            typeLable.SetActive(publicPlace.type != (int) PublicPlaceType.Steamer&& publicPlace.type != (int) PublicPlaceType.Service);
            _placeName.text = publicPlace.name;
            typeLableText.text = SetPlaceLable((PublicPlaceType) publicPlace.type);
            
            if (!string.IsNullOrEmpty(publicPlace.intro))
            {
                
                _intro.SetLastTextomitWhenTextOver(publicPlace.intro);
            }
            else
            {
                Debugger.LogWarning($"{publicPlace.name}公共景点Id为{publicPlace.id}的{{Introduction}}介绍为空！！");
            }
            // _typeText1 is written only for steamer places that have labels.
            if(!string.IsNullOrEmpty(publicPlace.labels)&& publicPlace.type==(int) PublicPlaceType.Steamer)
            {
                _typeText1.text = publicPlace.labels;
            }
            await ShowIcon(_icon, publicPlace.image_name);
           
        }
        

        /// <summary>
        /// Maps a public place type to its label text; types without a case give an empty string.
        /// </summary>
        private string SetPlaceLable(PublicPlaceType publicPlaceType)
        {
            var typeLableStr = "";
            switch (publicPlaceType)
            {
                case PublicPlaceType.Hot:
                    typeLableStr = "特色";
                    break;
                case PublicPlaceType.Cate:
                    typeLableStr = "美食";
                    break;
               
                case PublicPlaceType.Accommodation:
                    typeLableStr = "住宿";
                    break;
                case PublicPlaceType.AoKe:
                    typeLableStr = "必吃";
                    break;
                case PublicPlaceType.None:

                    break;
            }
            return typeLableStr;
        }

        private async Task ShowIcon(Image image, string imageName)
        {
            // An empty name leaves the image as it is.
            if (string.IsNullOrEmpty(imageName))
            {
                return;
            }
          // Awaited so that callers, and through them SetData's base call, wait until the image is
          // loaded.
          Texture2D   texture2D = await _assetCacheService.LoadTexture2DFromServer(imageName);
            image.ChangeImageSprite(texture2D);

        }
    }
   /// <summary>
   /// 站点
   /// </summary>
   public class PoiSiteView : PoiBaseView
    {
        private Text stateName;
        private GameObject stateDetail;
        private HyperlinkText places;
        private Text placesText;
        private Text placeNums;

        /// <summary>
        /// The site currently shown; all three click handlers read it.
        /// </summary>
        private LineSite   data;

        /// <summary>
        /// Maps each visible place name to the id and click type that a hyperlink click publishes.
        /// </summary>
        private Dictionary<string, PoiSitePlaceInfo> poiSitePlaceInfos;

        public override void Init(GameObjectRef refs)
        {
            base.Init(refs);
            stateName = refs["StateName"].GetComponent<Text>();
            stateDetail = refs["StateDetail"].gameObject;
            places = refs["Places"].GetComponent<HyperlinkText>();
            places.onHrefClick.AddListener(onHref_Click);
            placeNums = refs["PlaceNums"].GetComponent<Text>();
            placesText = refs["PlacesText"].GetComponent<Text>();
            EventTriggerListener.Get(stateDetail).OnClick += OnStateDetail_Click;
            EventTriggerListener.Get(refs["DirBtn"]).OnClick += DirBtn;

        }

        public override void SetData(params object[] datas)
        {
            // A missing or wrongly typed argument returns early without calling base.SetData.
            data = datas[0] as LineSite;
            if (data == null)
                return;
             InitData();
            base.SetData(datas);

        }

        private void OnStateDetail_Click(GameObject obj)
        {
            Close();
            GuiManager.Instance.Open<SiteInfoGui>(data);
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // Collects names in display order: places first, then public places.
            var guidePlaceList = new List<string>();
            poiSitePlaceInfos = new Dictionary<string, PoiSitePlaceInfo>();
            for (int i = 0; i < data.places.Length; i++)
            {
                PoiSitePlaceInfo placeInfo = new PoiSitePlaceInfo();
                // A place linked to an explore entry is published as Find with its explore_id,
                // otherwise as Place with its own id. For example, explore_id 0 with id 12 gives
                // (12, Place), and explore_id 5 gives (5, Find).
                placeInfo.id = data.places[i].explore_id == 0 ? data.places[i].id : data.places[i].explore_id;
                placeInfo.type = data.places[i].explore_id == 0 ? ClickPoiType.Place : ClickPoiType.Find;
                placeInfo.name = data.places[i].name;
                // The name is the dictionary key because hyperlink clicks return the visible name.
                // A duplicate name across places or public places keeps the last entry.
                poiSitePlaceInfos[placeInfo.name] = placeInfo;
                guidePlaceList.Add(placeInfo.name);
            }
            for (int i = 0; i < data.public_places.Length; i++)
            {
                PoiSitePlaceInfo publicPlaceInfo = new PoiSitePlaceInfo();
                publicPlaceInfo.id = data.public_places[i].id;
                publicPlaceInfo.type = ClickPoiType.PublicPlace;
                publicPlaceInfo.name = data.public_places[i].name;
                poiSitePlaceInfos[publicPlaceInfo.name] = publicPlaceInfo;
                guidePlaceList.Add(publicPlaceInfo.name);
            }
            string placesstr = "";
            string placesTextstr = "";
            stateName.text = data.name;
            if (guidePlaceList.Count > 0)
            {
                places.gameObject.SetActive(true);
                placeNums.gameObject.SetActive(true);
                // Builds two matching strings: rich text with a link per name for the clickable
                // list, and plain comma-joined text for placesText, which is used to measure the
                // height.
                for (int i = 0; i < guidePlaceList.Count; i++)
                {
                    if (i == 0)
                    {
                        placesstr += string.Format("<a href={0}><b><color=#FFBA27>{0}</color></b></a>", guidePlaceList[i]);
                        placesTextstr += guidePlaceList[i];
                    }
                    else
                    {
                        placesstr += string.Format("<color=#FFBA27>,</color><a href={0}><b><color=#FFBA27>{0}</color></b></a>", guidePlaceList[i]);
                        placesTextstr += "," + guidePlaceList[i];
                    }

                }
                places.text = string.Format("本站点包括:{0}", placesstr);
                placesText.text = string.Format("本站点包括:{0}", placesTextstr);
                placeNums.text = string.Format("共<b><color=#201C18>{0}</color></b>处景点", guidePlaceList.Count);

                Vector2 BgSize = this.transform.GetComponent<RectTransform>().sizeDelta;
                Vector2 placesSize = placesText.GetComponent<RectTransform>().sizeDelta;
                // The card height grows with the wrapped text: a preferred height of 56 gives 236
                // + 56 - 28 = 264.
                this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(BgSize.x, 236 + placesText.preferredHeight - 28.0f);
               
            }
            else
            {
                places.gameObject.SetActive(false);
                placeNums.gameObject.SetActive(false);
                Vector2 BgSize = this.transform.GetComponent<RectTransform>().sizeDelta;
                // With no places, the lists are hidden and the card uses a fixed height of 208.
                this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(BgSize.x, 208);
              
            }


            
        }
        private void onHref_Click(object arg0)
        {
            // The link's href is the visible name, which serves as the lookup key; names not in
            // the map are ignored.
            string clickPlaceName = arg0.ToString();

            if (poiSitePlaceInfos.ContainsKey(clickPlaceName))
            {
                ClickPoiType itemType = poiSitePlaceInfos[clickPlaceName].type;
                int itemId = poiSitePlaceInfos[clickPlaceName].id;
                this.Publish<ClickPoiEvent>(new ClickPoiEvent()
                {
                    ItemType = itemType,
                    ItemId = itemId,
                });
            }
           
        }
        //导航
        private void DirBtn(GameObject obj)
        {

            // Routes to the site's own position and name.
            Close();
                string posMap = data.pos_in_unity_map;
                string posName = data.name;
                this.Publish<MapDiretionEvent>(new MapDiretionEvent()
                {
                    PosMap = posMap,
                    PosName = posName
                });
        }
    }
}
