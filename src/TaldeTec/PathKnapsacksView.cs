/*
 * The path version of the knapsack view. It shows figure items three per row in an
 * IrregularTableView, a list of process rewards, and a progress slider. Each part is redrawn when
 * its view-model flag becomes true or its value changes. Cells filled here point back to this
 * view, so clicks send path figure checks.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace TaldeTec
{
    using UnityEngine.EventSystems;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Bindings;
    using System;
    using System.Linq;
    using UnityEngine;
    using uFrame.IOC;
    using UniRx;
    //这个类没有被生成，但它可以被扩展或用于开发目的
    //这个类将是基类的一个特化，它有一些用于额外的ui反应
    public class PathKnapsacksView : PathKnapsacksViewBase
    {
        [SerializeField]
        private GameObject tableViewGo;
        /// <summary>
        /// Cached on the first figure refresh, when the cell callback is also installed once.
        /// </summary>
        private IrregularTableView tableView;

        /// <summary>
        /// Holds the row group filled at index 0; it stays null until the first row has been
        /// filled.
        /// </summary>
        public CardItemGroup FirstItemGroup;

        [SerializeField] private ItemList _process;
        [SerializeField] private Slider _processSlider;

        public override void IsRefreshFiguresChanged(bool arg1)
        {
            base.IsRefreshFiguresChanged(arg1);
            if (arg1)
            {
                int tableItemCount = Mathf.CeilToInt(PathKnapsacks.FigureItems.Count / 3f);
                if (tableView == null)
                {
                    tableView = tableViewGo.GetComponent<IrregularTableView>();
                    // Unlike KnapsacksView, the callback is installed only once, but Load runs on
                    // every refresh, including the first.
                    tableView.SetCellCallback = (cell, i) =>
                    {
                        // A direct cast, so every cell in this table must be a CardItemGroup.
                        var itemOfPage = (CardItemGroup) cell;
                        if (i == 0)
                        {
                            FirstItemGroup = itemOfPage;
                        }
                        
                        for (int j = 0; j < itemOfPage.Items.Count; j++)
                        {
                            // With 5 items, CeilToInt(5/3f) gives 2 rows; row 1 shows indices 3
                            // and 4, and its third slot is scaled to zero.
                            if (i * 3 + j < PathKnapsacks.FigureItems.Count)
                            {
                                // The owner is set before SetViewModel so that a click on this
                                // cell sends ExecutePathFigureCheck here.
                                itemOfPage.Items[j].PathKnapsacksView = this;
                                itemOfPage.Items[j].SetViewModel(PathKnapsacks.FigureItems[i * 3 + j]);
                                itemOfPage.Items[j].transform.localScale = Vector3.one;
                            }
                            else
                            {
                                itemOfPage.Items[j].transform.localScale = Vector3.zero;
                            }
                        }
                    };
                }
                tableView.Load(tableItemCount, true, true);
            }
        }

        public override void IsProcessRefreshChanged(bool arg1)
        {
            base.IsProcessRefreshChanged(arg1);
            if (arg1)
            {
                // The list is reset before it is refilled by index; each entry's callback passes
                // its reward model to the KnapsackRewardItem on that object.
                _process.Reset();
                for (int i = 0; i < PathKnapsacks.ProcessRewards.Count; i++)
                {
                    _process.Refresh(i, PathKnapsacks.ProcessRewards[i],
                        (model, o) => { o.GetComponent<KnapsackRewardItem>().SetData(model); }, true);
                }
            }
        }

        public override void ProcessValueChanged(float arg1)
        {
            base.ProcessValueChanged(arg1);
            // The value goes straight to the slider, which clamps it to its own minimum and
            // maximum.
            _processSlider.value = arg1;
        }
    }
}
