/*
 * Provides the shared base for every map marker: it instantiates the marker's UI prefab, loads
 * icon textures and brings a clicked marker to the front. Subclasses set placeType before calling
 * CreateState, because the prefab is chosen from it. Find, Place and Site each have their own
 * prefab, and every other type uses PublicState.
 */
using System;
using System.Threading.Tasks;
using DG.Tweening;
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class ItemPointBase : uFrameComponent
    {
        private PlaceType _placeType;
        public bool noneClick;
        public GameObject MyObj { get; protected set; }
        public UIDepth uiDepth { get; protected set; }

        public PlaceType placeType
        {
            get { return _placeType; }
            set { _placeType = value; }
        }

        public async Task<GameObject> CreateState()
        {
            string prefabName = "";
            switch (_placeType)
            {
                case PlaceType.Find:
                    prefabName = "ExploreState";
                    break;
                case PlaceType.Place:
                    prefabName = "PlaceState";
                    break;
                case PlaceType.Site:
                    prefabName = "SiteState";
                    break;
                default:
                    prefabName = "PublicState";
                    break;
            }

            // The prefab is created under this marker's transform, and its UIDepth is cached
            // through InitData.
            GameObject go = await GuiManager.Instance.CreateUIGameObject(prefabName, transform, true);
            InitData(go);
            return go;
        }

        public void InitData(GameObject obj)
        {
            uiDepth = obj.GetComponent<UIDepth>();
        }

        /// <summary>
        /// Declared async void, so callers continue before the texture arrives. The image is
        /// resized and shown only after loading ends.
        /// </summary>
        public async void SetIcon(Image image, string icon)
        {
            Texture2D tex = await ResourceService.Instance.LoadTexture2DAsync(icon);
            image.ChangeImageSprite(tex);
            image.SetNativeSize();
            image.gameObject.SetActive(true);
        }

        #region 设置层级关系

        public void OnLastTransform()
        {
            transform.SetAsLastSibling();
            IsSelected = true;
        }

        /// <summary>
        /// Setting true toggles the GameObject off and on, which fires OnDisable and OnEnable on
        /// its components. Setting false does nothing, and there is no getter.
        /// </summary>
        public bool IsSelected //放到最后一个 选中状态
        {
            set
            {
                if (value)
                {
                    gameObject.SetActive(false);
                    gameObject.SetActive(true);
                }
            }
        }

        #endregion
    }
}
