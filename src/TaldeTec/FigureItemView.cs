/*
 * One cell in a figure grid. It shows the figure's name and icon, greys the icon out when the
 * figure is not obtained, and shows a red point when the figure is obtained but not yet checked. A
 * click opens FigureDetailGui and then marks the figure as checked through whichever owning view
 * is set. The table callbacks in KnapsacksView or PathKnapsacksView assign that owner before they
 * call SetViewModel. Both owners are null-checked, so a cell with neither owner still opens the
 * detail GUI.
 */
using System;
using FensaBex.Common;
using uFrame.MVVM.Attributes;

namespace TaldeTec
{
    using UnityEngine.EventSystems;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Bindings;
    using System;
    using UnityEngine;
    using uFrame.IOC;
    using UniRx;
    using UnityEngine.UI;

    //这个类没有被生成，但它可以被扩展或用于开发目的
    //这个类将是基类的一个特化，它有一些用于额外的ui反应
    public class FigureItemView : FigureItemViewBase
    {
        /// <summary>
        /// Set by PathKnapsacksView's cell callback; null when this cell belongs to KnapsacksView.
        /// </summary>
        [HideInInspector] public PathKnapsacksView PathKnapsacksView;
        [HideInInspector] public KnapsacksView KnapsacksView;
        [SerializeField] private Image _icon;
        [SerializeField] private Material _gray;
        [SerializeField] private GameObject _redPoint;

        public void Awake()
        {
            // When the figure is not obtained, an extra false argument is passed to Open;
            // otherwise only the figure and explore IDs are passed.
            EventTriggerListener.Get(_icon.gameObject).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("view_figures");
                if (FigureItem.IsObtain==false)
                {
                    GuiManager.Instance.Open<FigureDetailGui>(FigureItem.FigureId,
                        FigureItem.ExploreId,false);
                }
                else
                {
                    GuiManager.Instance.Open<FigureDetailGui>(FigureItem.FigureId,
                        FigureItem.ExploreId);
                }

                // A check command with the FigureId is sent only the first time an obtained figure
                // is opened, that is, while IsCheck is still false.
                if (FigureItem.IsObtain&&FigureItem.IsCheck==false)
                {
                    KnapsacksView?.ExecuteFigureCheck(FigureItem.FigureId);
                    PathKnapsacksView?.ExecutePathFigureCheck(FigureItem.FigureId);
                }
            };
        }

       /// <summary>
       /// A second click entry point that opens the GUI through OpenAsync; ToFigureDetailGui is
       /// async void, so the check commands below are sent before the open completes.
       /// </summary>
       public void Click(GameObject obj)
       {
           AudioManager.Instance.PlayAudio("view_figures");
           ToFigureDetailGui();

           if (FigureItem.IsObtain&&FigureItem.IsCheck==false)
           {
               KnapsacksView?.ExecuteFigureCheck(FigureItem.FigureId);
               PathKnapsacksView?.ExecutePathFigureCheck(FigureItem.FigureId);
           }
       }

       private async void ToFigureDetailGui()
       {
           if (FigureItem.IsObtain==false)
           {
               await GuiManager.Instance.OpenAsync<FigureDetailGui>(FigureItem.FigureId,
                   FigureItem.ExploreId,false);
           }
           else
           {
               await GuiManager.Instance.OpenAsync<FigureDetailGui>(FigureItem.FigureId,
                   FigureItem.ExploreId);
           }
       }

        public async void SetViewModel(FigureItemViewModel vm)
        {
            ViewModelObject = vm;
            _NameInput.text = vm.Name;
            // A null material restores the default rendering; the _gray material marks figures
            // that are not obtained.
            _icon.material = vm.IsObtain ? null : _gray;
            // The red point is scaled to one only when the figure is obtained and unchecked, and
            // to zero otherwise.
            _redPoint.transform.localScale = vm.IsObtain&&!vm.IsCheck ? Vector3.one : Vector3.zero;

            if (!string.IsNullOrEmpty(vm.BackIcon))
            {
                var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(vm.BackIcon);
                // Table views reuse cells; if this cell got a different model during the await,
                // the late texture is dropped so it does not overwrite the newer icon.
                if (FigureItem != vm) return;
                UnityUtils.ChangeImageSprite(_icon,texture);
                _icon.SetNativeSize();
            }           
        }
    }
}
