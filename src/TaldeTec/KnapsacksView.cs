/*
 * Shows the knapsack's figure items in a TableView, three per row. When IsRefresh becomes true,
 * the table is built the first time and reloaded after that. When IsCheck becomes true, the
 * RefreshView callback is invoked.
 */
using System;
using FensaBex.Common;

namespace TaldeTec
{
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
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
    public class KnapsacksView : KnapsacksViewBase
    {
        [SerializeField]
        private GameObject _tableViewGo;
        /// <summary>
        /// Cached on the first refresh; its being null is what tells the code to build the table
        /// instead of reloading it.
        /// </summary>
        private TableView _tableView;
        
        public Action RefreshView;

        public override void IsRefreshChanged(bool arg1)
        {
            base.IsRefreshChanged(arg1);
            if (arg1)
            {
                // For example, 7 items give CeilToInt(7/3f) = 3 rows, and 0 items give 0 rows.
                int tableItemCount = Mathf.CeilToInt(Knapsacks.FigureItems.Count / 3f);
                if (_tableView == null)
                {
                    _tableView = _tableViewGo.GetComponent<TableView>();
                    // The callback reads Knapsacks.FigureItems each time it fills a row, so later
                    // reloads see the current list.
                    _tableView.SetItemCallBack = (o, i) =>
                    {
                        var itemOfPage = o.GetComponent<CardItemGroup>();
                        for (int j = 0; j < itemOfPage.Items.Count; j++)
                        {
                            // Rows are assumed to hold three items; with 7 items, row 2 shows
                            // index 6, and slots 1 and 2 are scaled to zero.
                            if (i * 3 + j < Knapsacks.FigureItems.Count)
                            {
                                // The owner is set before SetViewModel so that a click on this
                                // cell sends its check command back to this view.
                                itemOfPage.Items[j].KnapsacksView = this;
                                itemOfPage.Items[j].SetViewModel(Knapsacks.FigureItems[i * 3 + j]);
                                itemOfPage.Items[j].transform.localScale = Vector3.one;
                            }
                            else
                            {
                                itemOfPage.Items[j].transform.localScale=Vector3.zero;
                            }
                        }
                    };

                    _tableView.InitList(tableItemCount);
                }
                else
                {
                    _tableView.ReLoad(tableItemCount, false, true);
                }
            }
        }

        public override void IsCheckChanged(bool arg1)
        {
            base.IsCheckChanged(arg1);
            if (arg1)
            {
                // Only a true value invokes the callback; false is ignored, and nothing happens if
                // no callback is assigned.
                RefreshView?.Invoke();
            }
        }
    }
}
