/*
 * Binds a paged comment table to OtherPackageController: Init sets pages of 10 and the cell and
 * paging callbacks, and Load requests the first page. Init must run first, since both use
 * controller.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class TourPackageComment : uFrameComponent
    {
        private OtherPackageController controller;
        [SerializeField] private PageTableView table;
        
        public ScrollRect MyScrollRect => table.IrregularTableView.ScrollRect;

        public void Init(OtherPackageController ctr)
        {
            controller = ctr;
            table.MaxLoadDataNum = 10;
            table.IrregularTableView.SetCellCallback = (o, i) =>
            {
                var item = (PackageCommentItem) o;
                item.SetData(controller.Comments[i]);
            };

            table.LoadData = () =>
            {
                controller.GetComments(table.CurPage, table.MaxLoadDataNum, () =>
                    {
                        // AddNewData is given Comments.Count, the controller's running total, not
                        // just the size of the new page.
                        table.AddNewData(controller.Comments.Count);
                    });
            };
        }

        public void Load()
        {
            controller.GetComments(table.CurPage, table.MaxLoadDataNum, () => { table.Load(controller.Comments.Count); });
        }
    }
}
