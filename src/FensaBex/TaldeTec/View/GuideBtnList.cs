/*
 * Builds a vertical list of guide buttons, one per PlaceService.GuideDatas entry, and tracks the
 * single selected button. Awake fills the list, records each button by place type, sizes the
 * background and subscribes to events that select a button by type or clear the selection. A click
 * toggles selection and publishes events that drive the top panel, bottom panel and map.
 * SetListState switches the background between a full height and a three-row height and chooses
 * which rows stay visible.
 */
namespace FensaBex.TaldeTec.View
{
    using uFrame.Kernel;
    using UnityEngine;
    using uFrame.MVVM.Services;
    using global::TaldeTec;
    using FensaBex.Common;
    using System.Collections.Generic;
    using System;
    using UnityEngine.UI;
    using UniRx;

	public class GuideBtnList : uFrameComponent 
	{
		public ItemList BtnList;

        private readonly List<GuideBtnItem> _btnList = new List<GuideBtnItem>();
        private GuideBtnItem curChooseItem;

        private readonly Dictionary<PlaceType, GameObject> btnGos = new Dictionary<PlaceType, GameObject>();

        private RectTransform listBg;
        private float bgExpandSize;
        private float bgOrignSize;

        private GameObject arrowGo;
        private GameObject arrowItem;
        private Camera uiCamera;
        private Transform leftDown, rightUp;

        private RouteService routeService;

        private const float ArrowItemSize = 68f;
        private const float ARROW_ITEM_SIZE = 0;
        private const float LIST_EXTRA_SIZE = 32.3f;

        public void Awake()
        {
            routeService = uFrameKernel.Container.Resolve<RouteService>();
            GameObjectRef gameObjectRef = this.GetComponent<GameObjectRef>();
            arrowGo = gameObjectRef["Arrow"];
            arrowItem = gameObjectRef["ArrowItem"];
            leftDown = gameObjectRef["LeftDown"].transform;
            rightUp = gameObjectRef["RightUp"].transform;

            listBg = BtnList.GetComponent<RectTransform>();
            Vector2 itemSize = BtnList.ItemTemplate.GetComponent<RectTransform>().sizeDelta;

            for (var i = 0; i < PlaceService.GuideDatas.Count; i++)
            {
                BtnList.Refresh(i, i, (int index, GameObject o) =>
                {
                    PlaceService.GuideData data = PlaceService.GuideDatas[i];

                    var item = o.GetComponent<GuideBtnItem>();
                    item.Index = index;
                    item.Type = data.Type;
                    item.Name.text = data.Name;

                    SetIcon(item.Normal, data.NormalIcon);
                    SetIcon(item.Choose, data.ChooseIcon);

                    EventTriggerListener.Get(item.gameObject).OnClick += Item_Onclick;
                    // Events that carry only a place type find their button here. Each type must
                    // appear once, because Dictionary.Add throws on a duplicate key.
                    btnGos.Add(item.Type, item.gameObject);
                }, true);
            }
            VerticalLayoutGroup layoutGroup = BtnList.GetComponent<VerticalLayoutGroup>();

            // Row pitch is item height plus layout spacing. With a height of 60, spacing of 10 and
            // 5 entries, the full height is 70*5+32.3=382.3, and the three-row height below is
            // 242.3.
            bgExpandSize = (itemSize.y + layoutGroup.spacing) * PlaceService.GuideDatas.Count + ARROW_ITEM_SIZE +
                          LIST_EXTRA_SIZE;
            bgOrignSize = (itemSize.y + layoutGroup.spacing) * 3 + ARROW_ITEM_SIZE + LIST_EXTRA_SIZE;
            // Passing true applies the full height and shows every row from index 2 onward.
            SetListState(true);
            // Making the arrow item the last sibling keeps it below all the generated buttons.
            arrowItem.transform.SetAsLastSibling();

            this.OnEvent<ChooseGuideBtnEvent>()
                .Subscribe(p =>
                {
                    // Unless the event allows it, a request for the already selected type is
                    // ignored, because sending it through Item_Onclick would deselect it.
                    if (!p.CanCloseWhenChooseTheSelected && curChooseItem?.Type == p.Type)
                    {
                        return;
                    }

                    if (btnGos.ContainsKey(p.Type))
                    {
                        // Routing through Item_Onclick applies the same visitor check, click sound
                        // and published events as a real click.
                        Item_Onclick(btnGos[p.Type]);
                    }
                })
                .DisposeWith(this);

            this.OnEvent<CloseGuideListEvent>()
                .Subscribe(p =>
                {
                    if (p.IsClearChooseState)
                    {
                        if (curChooseItem != null)
                        {
                            curChooseItem.IsOn = false;
                        }
                        curChooseItem = null;
                    }
                })
                .DisposeWith(this);

            uiCamera = CameraHelper.Instance.UiCamera;
        }

        private async void SetIcon(Image image, string icon)
        {
            // Nothing loads when there is no icon name or no target image. The sprite is swapped
            // and sized to the texture only when the load returns a texture.
            if (string.IsNullOrEmpty(icon))
            {
                return;
            }

            if (image == null)
            {
                return;
            }

            var texture2D = await ResourceService.Instance.LoadTexture2DAsync(icon);

            if (texture2D != null)
            {
                UnityUtils.ChangeImageSprite(image, texture2D);
                image.SetNativeSize();
            }
        }

        private void Item_Onclick(GameObject obj)
        {
            // Visitors get no selection change and no events.
            if (VisitorService.Instance.IsVisitor(true))
            {
                return;
            }

            AudioManager.Instance.PlayAudio("click");
            // The previous selection is switched off in both branches, so clicking the selected
            // item again leaves no item on.
            if (curChooseItem != null)
            {
                curChooseItem.IsOn = false;
            }

            if (curChooseItem != null && curChooseItem.gameObject == obj)
            {
                // Clicking the current item clears the selection. It then publishes events that
                // clear the Find top panel, close the list with its state cleared, and show the
                // place list button again.
                curChooseItem = null;

                Publish(new ClearTopEvent {TopType = PlaceType.Find});
                Publish(new CloseGuideListEvent {IsClearChooseState = true});
                Publish(new SetPlaceListBtnActiveEvent {IsHide = false});
            }
            else
            {
                // The new item is marked on, and its place type drives the top panel, bottom panel
                // and map scaling events before it becomes the current choice.
                GuideBtnItem item = obj.GetComponent<GuideBtnItem>();
                item.IsOn = true;

                Publish(new SwitchTopEvent {topPlane = (int) item.Type});
                Publish(new SetPlaceBottomEvent {PlaceType = item.Type});
                Publish(new ScaleMapToAMinEvent());
                curChooseItem = item;
            }
        }

        private void SetListState(bool close)
        {
            Vector2 size = listBg.sizeDelta;
            size.y = !close ? bgOrignSize : bgExpandSize;
            listBg.sizeDelta = size;
            arrowGo.transform.eulerAngles = Vector3.forward * (!close ? 180 : 0);
            // Rows from index 2 onward follow the flag, and then one row is forced visible. That
            // row is row 2 when nothing is selected or the selection is row 0 or 1, and otherwise
            // the selected row. The three-row height therefore holds rows 0, 1 and one more.
            // BtnList[2] requires at least three rows.
            for (var i = 2; i < BtnList.Count; i++)
            {
                BtnList[i].gameObject.SetActive(close);
            }

            if (curChooseItem == null || (curChooseItem != null && curChooseItem.Index < 2))
            {
                BtnList[2].gameObject.SetActive(true);
            }
            else
            {
                if (curChooseItem.Index >= 2)
                {
                    curChooseItem.gameObject.SetActive(true);
                }
            }
        }
	}
}
