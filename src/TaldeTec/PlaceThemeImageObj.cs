/*
 * Shows a clickable place entry that holds a numeric id and two images whose sprites are swapped
 * from textures. A pointer click passes that id to a PlaceThemeView on the same GameObject.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PlaceThemeImageObj : PlaceThemeImageObjBase, IPointerClickHandler
    {
        int _placeId;
        public Image PlaceIcon;
        public Image PlaceFigure;

        PlaceThemeView _placeThemeView;
        
        public override void Awake()
        {
            base.Awake();
            // Looked up once here and used on every click, so the PlaceThemeView must sit on this
            // same GameObject.
            _placeThemeView = GetComponent<PlaceThemeView>();
        }

        public void SetId(int id)
        {
            _placeId = id;
        }

        public void SetIcon(Texture2D texture)
        {
            UnityUtils.ChangeImageSprite(PlaceIcon, texture);
        }
        
        public void SetFigure(Texture2D texture)
        {
            UnityUtils.ChangeImageSprite(PlaceFigure, texture);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            print("点击 " + _placeId);
            // Sends the id that SetId last stored, which is 0 if SetId was never called.
            _placeThemeView.Click(_placeId);
        }
    }
}
