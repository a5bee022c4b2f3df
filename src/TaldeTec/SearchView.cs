/*
 * Reacts to the search view model's two refresh flags. A true RefreshSearchView moves the
 * empty-result panel and loads the result table from Searchs, and a true RefreshRecommend invokes
 * CreateRecommend. RefreshSearchView is forwarded to listeners with either value.
 */
using FensaBex.Common;
using System;
using DG.Tweening;
using UnityEngine;
namespace TaldeTec
{
    public class SearchView : SearchViewBase
    {
        [SerializeField]
        private GameObject searchViewGo;
        public RectTransform NullView;
        private TableView searchView;
        public Action CreateRecommend;
        public Action<bool> RefreshSearchView;
        public override void RefreshSearchViewChanged(bool arg1)
        {
            base.RefreshSearchViewChanged(arg1);
            RefreshSearchView?.Invoke(arg1);
            if (arg1)
            {
                // Zero duration sets the position at once: x 0 when there are no results, x 1000
                // otherwise.
                NullView.DOAnchorPosX(Search.Searchs.Count == 0 ? 0 : 1000, 0f);
                // The table is looked up and its row callback attached only on the first true
                // refresh, so the callback isn't added twice; row i is bound to Searchs[i].
                if (searchView == null)
                {
                    searchView = searchViewGo.GetComponent<TableView>();
                    searchView.SetItemCallBack +=
                        (o, i) => { o.GetComponent<SearchItemView>().SetViewModel(Search.Searchs[i]); };
                    searchView.InitList(Search.Searchs.Count);
                }
                else
                {
                    searchView.ReLoad(Search.Searchs.Count,true,true);
                }
            }
        }

        public override void RefreshRecommendChanged(bool arg1)
        {
            base.RefreshRecommendChanged(arg1);
            if (arg1)
            {
                CreateRecommend?.Invoke();
            }
        }
    }
}
