/*
 * Popup that shows a list of images fetched from the server. Init wires the Close and Mask objects
 * to close the popup through GuiManager and caches the list's RectTransform. SetArgs reads image
 * addresses from args[0] and fills one list item per entry, loading each texture asynchronously.
 * Close resets the list, clears override sprites and returns the content to position zero.
 */
using UnityEngine;
using FensaBex.Common;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using System;
using Random = UnityEngine.Random;


namespace TaldeTec
{
    public class PuzzleGui : BaseGui
    {
        [SerializeField] private FensaBex.TaldeTec.View.ItemList imageList;
        private RectTransform contenTransform;

        public override void Init()
        {
            base.Init();
            GameObjectRef objRef = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(objRef["Close"]).OnClick += p => { GuiManager.Instance.Close(this); };
            EventTriggerListener.Get(objRef["Mask"]).OnClick += p => { GuiManager.Instance.Close(this); };
            contenTransform = imageList.GetComponent<RectTransform>();
        }


        public override void SetArgs()
        {
            base.SetArgs();
            // Expects a ModelCollection<string>; any other type in args[0] throws at this cast.
            var list = (ModelCollection<string>)args[0];
            imageList.Reset();
            for (int i = 0; i < list.Count; i++)
            {
                // The callback is async, so each image is assigned and shown only after its
                // download finishes, independently of the loop.
                imageList.Refresh(i, list[i], async (m, o) =>
                {
                    var image = o.GetComponent<Image>();
                    // Null or empty entries skip the download, and their item is not activated
                    // here.
                    if (!string.IsNullOrEmpty(m))
                    {
                        UnityUtils.ChangeImageSprite(image,
                                 await AssetCacheService.Instance.LoadTexture2DFromServer(m));
                        image.SetNativeSize();
                        image.gameObject.SetActive(true);
                    }
                }, false);
            }
        }


        public override void Close()
        {
            base.Close();
            imageList.Reset();
            for (int i = 0; i < imageList.Count; i++)
            {
                // Clears the override sprite on every list item so that no image stays on it after
                // the popup closes.
                imageList[i].GetComponent<Image>().overrideSprite = null;
            }

            // Returns the list content to position zero so that the next opening starts at the
            // top.
            contenTransform.anchoredPosition = Vector2.zero;
        }
    }
}
