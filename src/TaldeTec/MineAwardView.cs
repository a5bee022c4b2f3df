/*
 * Shows the mine-award list in a TableView with two awards per row, plus a placeholder object that
 * appears only when there are no awards.
 */
using FensaBex.Common;
using UnityEngine;

namespace TaldeTec
{
    public class MineAwardView : MineAwardViewBase
    {
        [SerializeField] private GameObject awardViewGo;
        [SerializeField] private GameObject _nullObj;
        private TableView tableView;

        /// <summary>
        /// 每行有几个奖励
        /// </summary>
        private const int ItemCount = 2;
        
        public override void IsRefreshViewChanged(bool arg1)
        {
            base.IsRefreshViewChanged(arg1);
            // Runs on every change, even false. The placeholder is scaled to one when the list is
            // empty and to zero otherwise.
            _nullObj.transform.localScale = MineAward.OneAwards.Count != 0 ? Vector3.zero : Vector3.one;
            if (arg1)
            {
                
                // Rows needed at two per row, rounded up: 5 awards give ceil(2.5) = 3 rows.
                var count = Mathf.CeilToInt(MineAward.OneAwards.Count * 1f / ItemCount);
                if (tableView == null)
                {
                    tableView = awardViewGo.GetComponent<TableView>();
                    // Row i, slot j shows award i * 2 + j. With 5 awards, row 2 slot 1 maps to
                    // index 5, which is out of range, so that slot is hidden by scaling it to
                    // zero. The callback reads MineAward each time it runs, so it always sees the
                    // current list.
                    tableView.SetItemCallBack = (o, i) =>
                    {
                        var awardGroupItem = o.GetComponent<AwardGroupItem>();
                        for (int j = 0; j < awardGroupItem.Awards.Length; j++)
                        {
                            if (i * 2 + j < MineAward.OneAwards.Count)
                            {
                                awardGroupItem.Awards[j].SetViewModel(MineAward.OneAwards[i * 2 + j]);
                                awardGroupItem.Awards[j].transform.localScale = Vector3.one;
                            }
                            else
                            {
                                awardGroupItem.Awards[j].transform.localScale = Vector3.zero;
                            }
                        }
                    };
                    tableView.InitList(count);
                }
                else
                {
                    // After the first build, the table is reloaded with the new row count and the
                    // existing callback is kept.
                    tableView.ReLoad(count, false, true);
                }
                
            }
        }
    }
}
