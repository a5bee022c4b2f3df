/*
 * Image-text detail screen for one user package. SetArgs takes the package id from args[0], and
 * OnInitDataStart awaits the controller's load. InitView then binds one pooled row per ItemData
 * and rebuilds the layout. Closing the screen moves the list back to the top.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class SelfGuideImageTextGui : BaseGui
    {
        private SelfGuideImageTextController controller;
        private IrregularTableView tableView;
        private int userPackageId;
        public ItemList ItemList;
        private RectTransform contentRect;

        public override void Init()
        {
            base.Init();
            controller = new SelfGuideImageTextController();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            contentRect = ItemList.rectTransform();
            CreateHeader(refs);
        }
        
        public override void SetArgs()
        {
            base.SetArgs();
            // Must run before OnInitDataStart, which passes this id to the controller.
            userPackageId = (int) args[0];
        }
        
        public override async void OnInitDataStart()
        {
            // The base step runs only after the data has loaded.
            await controller.LoadData(userPackageId);
            base.OnInitDataStart();
            InitView();
        }

        public override void Close()
        {
            base.Close();
            // Resets the list position so that the next open starts at the top.
            ItemList.rectTransform().anchoredPosition = Vector2.zero;
        }

        private async void CreateHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "图文详情", GuiHeader.BackType.Normal);
        }

        private void InitView()
        {
            // Hides pooled rows left over from a longer earlier list.
            for (int i = controller.Data.Count; i < ItemList.Count; i++)
            {
                ItemList[i].SetActive(false);
            }
            for (int i = 0; i < controller.Data.Count; i++)
            {
                ItemList.Refresh(i, controller.Data[i], (data, o) =>
                {
                    o.GetComponent<TourContentItem>().SetData(data);
                });
            }
            // Recomputes the layout at once, so the row heights set in SetData take effect before
            // the next frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(contentRect);
        }
    }
}
