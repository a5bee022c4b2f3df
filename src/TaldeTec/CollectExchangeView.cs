/*
 * Fills a table of collect items each time the refresh flag turns true. The first time, it hooks
 * the table's row callback, which hands row i the model CollectItems[i], and then builds the list.
 * Later refreshes reload the table with the current item count.
 */
using System.Runtime.InteropServices.ComTypes;
using DG.Tweening;
using FensaBex.Common;
using UnityEngine;

namespace TaldeTec
{
    using System;

    public class CollectExchangeView : CollectExchangeViewBase
    {
        [SerializeField]
        private GameObject _hotTableViewGo;

        private TableView _tableView;

        public override void IsRefreshViewChanged(bool arg1)
        {
            base.IsRefreshViewChanged(arg1);
            if (arg1)
            {
                // The callback is added only once, because adding it on every refresh would stack
                // duplicate handlers on SetItemCallBack.
                if (_tableView == null)
                {
                    _tableView = _hotTableViewGo.GetComponent<TableView>();
                    _tableView.SetItemCallBack += (o, i) =>
                    {
                        o.GetComponent<CollectItemView>().SetViewModel(CollectExchange.CollectItems[i]);
                    };
                    _tableView.InitList(CollectExchange.CollectItems.Count);
                }
                else
                {
                    _tableView.ReLoad(CollectExchange.CollectItems.Count, true, true);
                }
            }
        }
    }
}
