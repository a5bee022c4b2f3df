/*
 * Popup for an explore point: SetData looks up the linked place through PlaceService, then fills
 * in the name, price, intro, audio player, sub-type icon, gray state, reward and figures before
 * showing and shaking the panel. The sub-type icon and its click come from the ExploreItem passed
 * as the second parameter. That item's otherPlaceType and dataDto are filled when explore points
 * are merged with public places at the same position. Clicks on the panel, the sub-type icon or
 * the direction button close the popup, then open a detail window or publish a direction event. A
 * SetEtActiveEvent switches the click-check component on or off.
 */
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
	public class PoiExploreView : PoiBaseView {

        private PlaceService placeService;

        [SerializeField]
        private Material defaultGray;
        [SerializeField]
        private Image[] itemsImages;

        private Text placeName;
        private Text placeIntro;

        private Text goldNum;
        private Text freeText;
        private Text typeText;
        private Image subTypeImage;
        private Image goldImage;
        private MusicPlayFrameGui musicPlayFramePlayer;
        private Transform musicPlayer;


        private ItemList figureItemList;
        private ShakeOjbect shakeOjbect;

        private PlaceDto placeDto;
        private ExploreDto exploreDto;

        private ExploreItem exploreItem;

        private const int MUSIC_TEXTIRE_WIDTH = 50;
        private const string FREESTR = "免费";
        private const string PRICESTR = "{0}元";

        public override void Init(GameObjectRef refs)
        {
            base.Init(refs);
            placeService = uFrameKernel.Container.Resolve<PlaceService>();
            goldNum = refs["GoldNum"].GetComponent<Text>();
            goldImage = refs["GoldIcon"].GetComponent<Image>();
            freeText = refs["FreeText"].GetComponent<Text>();
            typeText = refs["TypeText"].GetComponent<Text>();
            placeName = refs["PlaceName"].GetComponent<Text>();
            placeIntro = refs["PlaceIntroduction"].GetComponent<Text>();
            figureItemList = refs["Figures"].GetComponent<ItemList>();
            shakeOjbect = refs["Obj"].GetComponent<ShakeOjbect>();
            subTypeImage = refs["SubPlaceType"].GetComponent<Image>();
            musicPlayer = refs["MusicPlayer"].transform;

            EventTriggerListener.Get(refs["DirBtn"]).OnClick += DirBtn;
            EventTriggerListener.Get(refs["Close"]).OnClick += Close_OnClick;
            EventTriggerListener.Get(gameObject).OnClick += Place_OnClick;
            EventTriggerListener.Get(subTypeImage.gameObject).OnClick += ClickSubType_OnClick;
            // The subscription is disposed with this component, so the toggle stops when the view
            // is destroyed.
            this.OnEvent<SetEtActiveEvent>().Subscribe(p =>
            {
                EtCheckClickTarget.enabled = p.isEnable;
            }).DisposeWith(this);
        }

        private void Close_OnClick(GameObject obj)
        {
            Close();
        }

        /// <summary>
        /// Only acts when the merge has attached a public place to the explore item. The popup
        /// closes first; then a Note-type place opens NoteGui and any other type opens
        /// PlaceInfoGui.
        /// </summary>
        private void ClickSubType_OnClick(GameObject obj)
        {
            if (exploreItem.dataDto != null)
            {
                Close_OnClick(obj);
                var dataDto = exploreItem.dataDto as PublicPlaceDto;
                if (dataDto == null)
                {
                    return;
                }
                if (dataDto.point_info_win_type == PointInfoWinType.Note)
                {
                    GuiManager.Instance.Open<NoteGui>(dataDto.name, dataDto.image_text_json);
                }
                else
                {
                    GuiManager.Instance.Open<PlaceInfoGui>(PlaceInfoController.PlaceDataType.PublicPlace, dataDto);
                }
                
            }
        }

        /// <summary>
        /// Visitors get nothing, and NoneClick suppresses the detail window. Otherwise the popup
        /// hides, and PlaceInfoGui opens only for the Info window type.
        /// </summary>
        private void Place_OnClick(GameObject obj)
        {
            if (VisitorService.Instance.IsVisitor(true))
            {
                return;
            }
            if (NoneClick)
            {
                return;
            }
            gameObject.SetActive(false);
            if (exploreDto.point_info_win_type == PointInfoWinType.Info)
            {
                GuiManager.Instance.Open<PlaceInfoGui>(PlaceInfoController.PlaceDataType.Place, placeDto.id);
            }
        }

        private void DirBtn(GameObject obj)
        {
            Close_OnClick(obj);
            Publish(new MapDiretionEvent() { PosMap = exploreDto.pos_in_unity_map, PosName = exploreDto.name });
        }

        /// <summary>
        /// async void, so callers cannot await it, and the panel becomes active only after the
        /// place lookup returns non-null. SetAudio has to run before SetSubTypeImage, because the
        /// icon is placed relative to the music player that SetAudio looks up.
        /// </summary>
        public override async void SetData(object[] parameter)
        {
            exploreDto = parameter[0] as ExploreDto;
            if (exploreDto == null)
            {
                return;
            }
            placeDto = await placeService.GetPlaceByExploreId(exploreDto.id);
            // With no place found, nothing is filled in and the view is not activated here.
            if (placeDto == null)
            {
                return;
            }

            SetInfo();
            SetAudio();
            SetSubTypeImage(parameter[1] as ExploreItem);
            SetItemGray();
            SetGold();
            SetFigures();

            base.SetData(parameter);

            shakeOjbect.shake();
        }

        /// <summary>
        /// The music player is found once among the children and then cached. It is shown only when
        /// the place has an audio value.
        /// </summary>
        private void SetAudio()
        {
            if (musicPlayFramePlayer == null)
            {
                musicPlayFramePlayer = musicPlayer.GetComponentInChildren<MusicPlayFrameGui>();
            }

            musicPlayFramePlayer.gameObject.SetActive(!string.IsNullOrEmpty(placeDto.audio));
            if (!string.IsNullOrEmpty(placeDto.audio))
            {
                musicPlayFramePlayer.SetData(placeDto.audio, exploreDto.id, placeDto.id, 0);
            }
        }

        

        /// <summary>
        /// Find and Place styles hide the icon. Each other listed type maps to an icon name, which
        /// is loaded after the icon is moved 100 units to the right of the music player.
        /// </summary>
        private async void SetSubTypeImage(ExploreItem exploreItem)
        {
            this.exploreItem = exploreItem;
            if (this.exploreItem == null)
            {
                subTypeImage.gameObject.SetActive(false);
            }
            else
            {
                subTypeImage.gameObject.SetActive(true);
                var str = "";
                switch (exploreItem.otherPlaceType)
                {
                    case PlaceType.Find:
                    case PlaceType.Place:
                        subTypeImage.gameObject.SetActive(false);
                        break;
                    case PlaceType.Accommodation:
                        str = "Accommodation";
                        break;
                    case PlaceType.Toilet:
                        str = "Toilet";
                        break;
                    case PlaceType.Traffic:
                        str = "Traffic";
                        break;
                    case PlaceType.Hot:
                        str = "Hot";
                        break;
                    case PlaceType.Cate:
                        str = "Cate";
                        break;
                    case PlaceType.AoKe:
                        str = "AoKe";
                        break;
                    case PlaceType.Site:
                        str = "Site";
                        break;
                    case PlaceType.PublicPlaceSite:
                        str = "Path1";
                        break;
                }
                // Checked after the switch because the Find and Place cases deactivate the icon
                // again.
                if (subTypeImage.gameObject.activeSelf)
                {
                    subTypeImage.transform.localPosition = musicPlayFramePlayer.transform.localPosition + 100f * Vector3.right;
                    await ResourceUtils.ShowABIcon(subTypeImage, str);
                }  
            }
        }

        /// <summary>
        /// Reads award[0], so the explore record needs at least one award. A ticket price of 0
        /// shows the free text, and 15 shows "15元". A completed point shows complete_intro instead
        /// of intro.
        /// </summary>
        private void SetInfo()
        {
            placeName.text = exploreDto.name.AstrictText(5);
            goldNum.text = exploreDto.award[0].num.ToString();
            typeText.text = exploreDto.tag;
            freeText.text = placeDto.ticket_price == 0 ? FREESTR : string.Format(PRICESTR, placeDto.ticket_price);
            placeIntro.text = exploreDto.is_complete ? exploreDto.complete_intro : exploreDto.intro;
        }

        /// <summary>
        /// Each figure is marked obtained or not from the explore completion flag before its row is
        /// refreshed with the figure at the same index.
        /// </summary>
        private void SetFigures()
        {
            var data = exploreDto.figures;
            figureItemList.Reset();
            for (int i = 0; i < data.Count; i++)
            {
                data[i].is_obtain = exploreDto.is_complete;
                figureItemList.Refresh(i, i, (index, obj) =>
                {
                    obj.GetComponent<PdExploreFigureItem>().SetData(data[index]);
                });
            }
        }

        /// <summary>
        /// Waits for the award image from the server before setting the sprite; the count text is
        /// set again after the await.
        /// </summary>
        private async void SetGold()
        {
            goldImage.ChangeImageSprite(await AssetCacheService.Instance.LoadTexture2DFromServer(exploreDto.award[0].image));
            goldNum.text = exploreDto.award[0].num.ToString();
        }

        /// <summary>
        /// Completed points clear the material so the images draw normally; the others get the gray
        /// material.
        /// </summary>
        private void SetItemGray()
        {
            Material material = exploreDto.is_complete ? null : defaultGray;
            for (int i = 0; i < itemsImages.Length; i++)
            {
                itemsImages[i].material = material;
            }
        }
    }
}
