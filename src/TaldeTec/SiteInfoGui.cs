/*
 * Shows the details of one line site. SetArgs takes a LineSite from args[0] and keeps its tourism
 * site id and order label. OnInitDataStart fetches the site detail from LineService and builds the
 * header before the base data flow continues. OnInitDataEnd then fills the texts, builds the place
 * and public-place label lists, rebuilds the layout and loads the site image. The label lists call
 * OnGameObjectObjects for each label object, which finds that label's data by name in the
 * dictionaries filled in OnInitDataEnd.
 */
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SiteInfoGui : BaseGui
    {
        private int siteId;
        private GuiHeader header;
        private GameObject content;
        private AutoLabelListMore autoLabelListPlace;
        private AutoLabelListMore autoLabelListPublicPlace;
        private SubContentSizeFitter placeContentSizeFitter;
        private SubContentSizeFitter infoContentSizeFitter;
        private GameObject placeView, placeContent;
        private GameObject infoView;
        private Text title;
        private Text siteName;
        private GameObject title2;
        private Image image;
        private Text complete;
        private Text intro;
        private Text numStr;
        private LineService lineService;
        private LineSiteInfo lineSiteInfo;
        /// <summary>
        /// Name-keyed lookups used by OnGameObjectObjects; they are null until OnInitDataEnd runs,
        /// so they must be filled before the label lists raise callbacks.
        /// </summary>
        private Dictionary<string, LineSitePlace> lineSitePlaces;
        private Dictionary<string, LineSitePublicPlace> lineSitePublicPlaces;
        private Transform headerTran;
        private float placeContentHeight;
        private const float ROTATE_TIME = 0.3f;

        public override void Init()
        {
            base.Init();
            lineService = uFrameKernel.Container.Resolve<LineService>();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            content = refs["Content"];
            image = refs["Image"].GetComponent<Image>();
            ItemList itemList = refs["PlaceItem"].GetComponent<ItemList>();
            autoLabelListPlace = itemList.GetComponent<AutoLabelListMore>();
            // Both label lists share one callback; the label name in args[0] decides which data
            // the item receives.
            autoLabelListPlace.NotifierGameObjectObjects += OnGameObjectObjects;
            itemList = refs["PublicPlaceItem"].GetComponent<ItemList>();
            autoLabelListPublicPlace = itemList.GetComponent<AutoLabelListMore>();
            autoLabelListPublicPlace.NotifierGameObjectObjects += OnGameObjectObjects;
            placeView = refs["PlaceView"];
            placeContent = refs["PlaceContent"];
            infoView = refs["InfoView"];
            placeContentSizeFitter = placeView.GetComponent<SubContentSizeFitter>();
            infoContentSizeFitter = infoView.GetComponent<SubContentSizeFitter>();
            title = refs["Title"].GetComponent<Text>();
            siteName = refs["Name"].GetComponent<Text>();
            complete = refs["Complete"].GetComponent<Text>();
            intro = refs["Intro"].GetComponent<Text>();
            title2 = refs["Title2"].gameObject;
            numStr = refs["Nums"].GetComponent<Text>();
            headerTran = refs["Header"].transform;

        }

        private void OnGameObjectObjects(GameObject gameObject, object[] args)
        {
            string name = args[0].ToString();
            SiteLableItem item = gameObject.GetComponent<SiteLableItem>();
            if (item == null)
            {
                // A SiteLableItem is added only on first use, so a reused label object keeps a
                // single component.
                item = gameObject.AddComponent<SiteLableItem>();
            }
            if (lineSitePlaces.ContainsKey(name))
            {
                item.SetPlaceItem(lineSitePlaces[name]);
            }
            // A name present in both dictionaries gets both the place and the public-place data,
            // place first.
            if (lineSitePublicPlaces.ContainsKey(name))
            {
                item.SetPublicItem(lineSitePublicPlaces[name]);
            }
        }

        public override void SetArgs()
        {
            base.SetArgs();
            var lineSite = args[0] as LineSite;
            // If args[0] is not a LineSite, siteId and the order label keep the values from the
            // previous showing.
            if (lineSite != null)
            {
                siteId = lineSite.tourism_site_id;
                // The order is turned into its string form and passed through DigitToChnText
                // before being placed in the station label format.
                numStr.text = string.Format("第{0}站", DigitToChnText.Convert(lineSite.order.ToString()));
            }
        }

        public override async void OnInitDataStart()
        {
            lineSiteInfo = await lineService.GetLineSiteDetail(siteId);
            // The header needs the fetched site name, so it is created only after the detail
            // request completes.
            await OpenHeader();
            base.OnInitDataStart();

        }

        private async Task OpenHeader()
        {
            header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(headerTran);
            // The header is bound to this GUI with the normal back behaviour and an opaque
            // background.
            header.Init(this, lineSiteInfo.name, GuiHeader.BackType.Normal);
            header.IsTransparentBackground = false;
        }

        public override async void OnInitDataEnd()
        {
            base.OnInitDataEnd();
            title.text = string.Format("站点点位({0})", lineSiteInfo.poi_num);
            siteName.text = lineSiteInfo.name;

            Vector3 pos = title2.transform.localPosition;
            // Title2 sits 35 units right of the name's end: a name at x 20 with a preferred width
            // of 180 puts it at x 235.
            title2.transform.localPosition = new Vector3(35 + siteName.transform.localPosition.x + siteName.preferredWidth, pos.y, pos.z);

            complete.text = lineSiteInfo.is_complete ? "已到达" : "未到达";
            intro.text = lineSiteInfo.intro;

            // The place view is hidden only when there are no places but public places exist; with
            // both null its active state is left unchanged.
            if (lineSiteInfo.places == null && lineSiteInfo.public_places != null)
            {
                placeView.SetActive(false);
            }

            List<string> str = new List<string>();
            // The dictionaries are rebuilt on each call; Add throws on a duplicate name, so names
            // must be unique within each list.
            lineSitePlaces = new Dictionary<string, LineSitePlace>();
            lineSitePublicPlaces = new Dictionary<string, LineSitePublicPlace>();
            if (lineSiteInfo.places != null && lineSiteInfo.places.Length > 0)
            {
                for (int i = 0; i < lineSiteInfo.places.Length; i++)
                {
                    str.Add(lineSiteInfo.places[i].name);
                    lineSitePlaces.Add(lineSiteInfo.places[i].name, lineSiteInfo.places[i]);
                }
                autoLabelListPlace.SetTxt(str.ToArray());
                autoLabelListPlace.gameObject.SetActive(true);
            }
            else
            {
                autoLabelListPlace.gameObject.SetActive(false);
            }
            // The same name list is reused for public places after clearing.
            str.Clear();
            if (lineSiteInfo.public_places != null && lineSiteInfo.public_places.Length > 0)
            {
                for (int i = 0; i < lineSiteInfo.public_places.Length; i++)
                {
                    str.Add(lineSiteInfo.public_places[i].name);
                    lineSitePublicPlaces.Add(lineSiteInfo.public_places[i].name, lineSiteInfo.public_places[i]);
                }
                autoLabelListPublicPlace.SetTxt(str.ToArray());
                autoLabelListPublicPlace.gameObject.SetActive(true);
            }
            else
            {
                autoLabelListPublicPlace.gameObject.SetActive(false);
            }

            // Waits for the layout coroutine to finish, so the height read next reflects the new
            // labels.
            await StartCoroutine(ResetPos());

            placeContentHeight = placeContent.GetComponent<RectTransform>().sizeDelta.y;
            // The site image is loaded last, after the text layout has settled.
            var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(lineSiteInfo.image);
            UnityUtils.ChangeImageSprite(image, texture);
        }

        private IEnumerator ResetPos()
        {
            // The forced rebuilds recompute sizes at once; the fitters are reset only after the
            // end of the frame, when the rebuilt layout is in place.
            LayoutRebuilder.ForceRebuildLayoutImmediate(placeContent.transform.rectTransform());
            LayoutRebuilder.ForceRebuildLayoutImmediate(infoView.transform.rectTransform());
            yield return new WaitForEndOfFrame();
            placeContentSizeFitter.ResetPos();
            infoContentSizeFitter.ResetPos();
        }

        public override void OnDisappearStart()
        {
            base.OnDisappearStart();
        }

        public override void Close()
        {
            base.Close();
        }
    }
}
