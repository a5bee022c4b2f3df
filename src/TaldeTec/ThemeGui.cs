/*
 * Shows the entries of one line. SetArgs parses the line id, and OnInitDataStart awaits
 * ThemeGuiController.GetLineInfo for it before filling a pooled list with LineInfoItemView rows.
 * Init resolves the controller from the kernel container and rebuilds the list layout whenever
 * RefreshLineInfoViewEvent arrives.
 */
using DG.Tweening.Core;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using FensaBex.TaldeTec.View;
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ThemeGui : BaseGui
    {
        private ThemeGuiController controller;
        private int lineId;
        private ItemList siteItemList;
        private RectTransform contenTransform;

        public override void Init()
        {
            base.Init();
            controller = uFrameKernel.Container.Resolve<ThemeGuiController>(null, false, null);
            var refs = GetComponent<GameObjectRef>();
            siteItemList = refs["Content"].GetComponent<ItemList>();
            contenTransform = siteItemList.rectTransform();
            OpenHeader(refs);
            this.OnEvent<RefreshLineInfoViewEvent>().Subscribe(p =>
            {
                // Rebuilds the content layout at once instead of waiting for the next layout pass.
                LayoutRebuilder.ForceRebuildLayoutImmediate(contenTransform);
            }).DisposeWith(this);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] may be any object whose text is an integer; anything else makes int.Parse
            // throw.
            lineId = int.Parse(args[0].ToString());
        }

        public override async void OnInitDataStart()
        {
            await controller.GetLineInfo(lineId);
            
            InitView();
            base.OnInitDataStart();
        }

        private void InitView()
        {
            // Hides pooled rows beyond the new data; for example, when 3 items arrive and 5 rows
            // exist, rows 3 and 4 are hidden.
            for (int i = controller.Data.Count; i < siteItemList.Count; i++)
            {
                siteItemList[i].SetActive(false);
            }

            for (int i = 0; i < controller.Data.Count; i++)
            {
                siteItemList.Refresh(i, controller.Data[i],
                    (data, o) => { o.GetComponent<LineInfoItemView>().SetData(controller.Data[i]); });
            }
        }
        async void OpenHeader(GameObjectRef refs)
        {
            GuiHeader guiHeader = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true, true);
            guiHeader.Init(this, "路线详情",GuiHeader.BackType.Normal);
        }
    }
}
