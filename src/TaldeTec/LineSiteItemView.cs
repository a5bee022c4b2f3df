/*
 * Expandable site row inside a line info cell. SetData fills the texts, measures the expanded size
 * once and stores it on the data object, then applies the stored open state; a click flips that
 * state. Each change resizes this view and its Parent cell and publishes RefreshLineInfoViewEvent
 * so the table can lay out again. Parent must be set before SetData, as LineInfoItemView does.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;
using FensaBex.Common;

namespace TaldeTec
{
    public class LineSiteItemView : IrregularTableViewCell, IPointerClickHandler
    {
        public IrregularTableViewCell Parent;

        [SerializeField] private Text orderText;
        [SerializeField] private Text nameText;
        [SerializeField] private Text placeText;
        [SerializeField] private Text introText;
        [SerializeField] private Image image;
        [SerializeField] private Toggle isOpen;
        [SerializeField] private RectTransform infoRectTransform;
        [SerializeField] private RectTransform placeRectTransform;
        [SerializeField] private RectTransform nameBgGo;
        [SerializeField] private GameObject lineGo;

        private ThemeGuiController.LineSiteInfo lineSiteInfo;
        private RectTransform selfRectTransform;

        public Vector2 CurViewSize
        {
            get { return selfRectTransform.sizeDelta; }
        }

        /// <summary>
        /// Collapsed size. The open size adds the measured info height to it, so an info block 240
        /// high gives an OpenSize of (693, 340).
        /// </summary>
        private readonly Vector2 HideSize = new Vector2(693, 100);

        /// <summary>
        /// Caches the RectTransform that CurViewSize and OnValueChanged use.
        /// </summary>
        private void Awake()
        {
            selfRectTransform = GetComponent<RectTransform>();
        }

        public override async void SetData(object[] parameter)
        {
            base.SetData(parameter);
            lineSiteInfo = (ThemeGuiController.LineSiteInfo) parameter[1];
            // Place and intro visibility is set before any measuring, so the measured size can
            // reflect which parts are shown.
            placeRectTransform.gameObject.SetActive(!string.IsNullOrEmpty(lineSiteInfo.placeNameCollection));
            introText.gameObject.SetActive(!string.IsNullOrEmpty(lineSiteInfo.intro));
            lineGo.transform.localScale = lineSiteInfo.isLastOne ? Vector3.zero : Vector3.one;
            if (lineSiteInfo != null)
            {
                orderText.text = string.Format(GeneralText.OrderFormat, GeneralText.NumberToChinese(lineSiteInfo.order));
                nameText.text = lineSiteInfo.name;
                placeText.text = lineSiteInfo.placeNameCollection;
                introText.text = lineSiteInfo.intro;
                // OpenSize lives on the data, so it is measured once per site and reused when a
                // cell shows that site again; Vector2.zero marks it as not yet measured.
                if (lineSiteInfo.OpenSize == Vector2.zero)
                {
                    CalculateOpenSize();
                }

                OnValueChanged();
                // Clears the previous site's sprite while the new image loads; the image is
                // applied only if the cell still holds the same site when loading ends.
                image.overrideSprite = null;
                if (!string.IsNullOrEmpty(lineSiteInfo.image))
                {
                    var requestedInfo = lineSiteInfo;
                    var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(requestedInfo.image);
                    if (lineSiteInfo == requestedInfo)
                    {
                        image.ChangeImageSprite(texture);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the text layouts before their containers so infoRectTransform's height is
        /// current. Zero scale does not change sizeDelta, so this works while the info block is
        /// hidden.
        /// </summary>
        private void CalculateOpenSize()
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(nameText.rectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(placeText.rectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(introText.rectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(placeRectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(infoRectTransform);
            lineSiteInfo.OpenSize = new Vector2(HideSize.x, HideSize.y + infoRectTransform.sizeDelta.y);
        }


        /// <summary>
        /// Syncs the toggle and the info block to the stored open flag, then sets this view and the
        /// parent cell to OpenSize or HideSize.
        /// </summary>
        private void OnValueChanged()
        {
            isOpen.isOn = lineSiteInfo.isOpen;
            infoRectTransform.transform.localScale = lineSiteInfo.isOpen ? Vector3.one : Vector3.zero;
            selfRectTransform.sizeDelta = isOpen.isOn ? lineSiteInfo.OpenSize : HideSize;
            Parent.RectTransform.sizeDelta = selfRectTransform.sizeDelta;
            this.Publish(new RefreshLineInfoViewEvent());
        }

        /// <summary>
        /// The open flag is kept on the data object, so the expanded state survives cell reuse.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            lineSiteInfo.isOpen = !lineSiteInfo.isOpen;
            OnValueChanged();
        }
    }
}
