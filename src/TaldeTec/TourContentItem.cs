/*
 * Cell that shows one ItemData row: title, index, name, tag, text, address and image carousel. It
 * hides the empty parts and adjusts spacing at the start and end of a group. Its place point
 * button closes the tour and order screens and returns to the main footer panel. It then publishes
 * a POI click for whichever target the row holds.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class TourContentItem : IrregularTableViewCell
    {
        [SerializeField]
        private Text titleText;
        [SerializeField]
        private Text nameText;
        [SerializeField]
        private Text numText;
        [SerializeField]
        private Text indexText;
        [SerializeField]
        private Text labelText;
        [SerializeField]
        private Text contentText;
        [SerializeField]
        private Text addressText;
        
        [SerializeField]
        private RectTransform titleView;
        [SerializeField]
        private RectTransform nameView;
        [SerializeField]
        private RectTransform contentView;
        [SerializeField]
        private RectTransform addressView;
        [SerializeField]
        private RectTransform labelViewGo;
        [SerializeField]
        private RectTransform lineGo;

        [SerializeField] 
        private GameObject placePoint;

        [SerializeField]
        private TourCarousel carousel;
        
        [SerializeField]
        private RectTransform viewRectTransform;
        [SerializeField]
        private RectTransform mainRectTransform;
        [SerializeField] 
        private VerticalLayoutGroup viewVerticalLayoutGroup;
        
        private VerticalLayoutGroup verticalLayoutGroup;

        /// <summary>
        /// Set by SetData. For rows from the controller, at most one of placeId and exploreId is
        /// nonzero, and publicPlaceId is set only for store rows.
        /// </summary>
        private int placeId;
        private int exploreId;
        private int publicPlaceId;
        
        private PublicPlaceService publicPlaceService;

        void Awake()
        {
            verticalLayoutGroup = GetComponent<VerticalLayoutGroup>();
            publicPlaceService = uFrameKernel.Container.Resolve<PublicPlaceService>();
            // Registered once in Awake, the handler reads the ids at click time, so a reused cell
            // goes to its latest data.
            EventTriggerListener.Get(placePoint).OnClick += async o =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Close("SelfGuideImageTextGui");
                GuiManager.Instance.Close("SelfGuideTourGui");
                GuiManager.Instance.Close("SelfGuideDetailGui");
                GuiManager.Instance.Close("PackageStatusGui");
                GuiManager.Instance.Close("ReceivePackageGui");
                GuiManager.Instance.Close("PlaceOrderGui");
                GuiManager.Instance.Close("OrderFormGui");
                GuiManager.Instance.Close("SelfGuideOrderGui");
                GuiManager.Instance.Close("SelfGuidePackageGui");
                GuiManager.Instance.Close("SelfGuidePackageNextGui");
                Publish(new OpenMainFooterPanelEvent {PanelType = FooterPanelType.Main});
                // Checks the place first, then the explore entry, then the public place. When all
                // three are 0, only the footer event is published.
                if (placeId != 0)
                {
                    Publish(new ClickPoiEvent {ItemType = ClickPoiType.Place, ItemId = placeId});    
                }
                else if (exploreId != 0)
                {
                    Publish(new ClickPoiEvent {ItemType = ClickPoiType.Find, ItemId = exploreId});
                }
                else if (publicPlaceId != 0)
                {
                    // A public place needs its type looked up first; if the type has no mapping,
                    // nothing more is published.
                    var type = await publicPlaceService.GetPublicPlaceTypeByPlaceId(publicPlaceId);
                    if (PlaceService.PublicPlaceTypeToPlaceType.ContainsKey(type))
                    {
                        var placeType = PlaceService.PublicPlaceTypeToPlaceType[type];
                        // Switches the top bar and the header to the matching place type and zooms
                        // the map before the POI click.
                        Publish(new SwitchTopEvent {topPlane = (int) placeType});
                        Publish(new ScaleMapToAMinEvent());
                        Publish(new RefreshMainHeaderPlaceTypeEvent{PlaceType = placeType});
                        Publish(new ClickPoiEvent {ItemType = ClickPoiType.PublicPlace, ItemId = publicPlaceId});
                    }
                }
            };
        }

        public void SetData(SelfGuideImageTextController.ItemData data)
        {
            titleText.text = data.title;
            indexText.text = data.index.ToString();
            nameText.text = data.name;
            labelText.text = data.tag;
            contentText.text = data.content;
            addressText.text = data.address;
            placeId = data.placeId;
            exploreId = data.exploreId;
            publicPlaceId = data.publicPlaceId;
            // When images is null, the carousel keeps its previous content.
            if (data.images != null)
            {
                carousel.InitCarousel(data.images);
            }
            // Scaling to zero hides the divider under the last row of a group without deactivating
            // it.
            lineGo.transform.localScale = data.hasEmpty ? Vector3.zero : Vector3.one;
            titleView.gameObject.SetActive(!string.IsNullOrEmpty(data.title));
            nameView.gameObject.SetActive(!string.IsNullOrEmpty(data.name));
            labelViewGo.gameObject.SetActive(!string.IsNullOrEmpty(data.tag));
            // An address is present only for rows that have a store or a place.
            addressView.gameObject.SetActive(!string.IsNullOrEmpty(data.address) && !data.address.Equals(""));
            // The last row of a group gets 15 bottom padding. Every row except the first of its
            // group gets 30 top padding, which separates goods within a group.
            verticalLayoutGroup.padding.bottom = data.hasEmpty ? 15 : 0;
            viewVerticalLayoutGroup.padding.top = data.isFirst ? 0 : 30;
            // Rebuilds the inner view first and then the main one, so the outer size uses the
            // updated inner size.
            LayoutRebuilder.ForceRebuildLayoutImmediate(viewRectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(mainRectTransform);
        }
    }
}
