/*
 * A news screen whose controller fetches travel notes once and keeps them in Data. The table is
 * loaded with one cell per entry, and each cell is filled from Data by its index.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using System.Threading.Tasks;

namespace TaldeTec
{
    public class ScenicInfoController
    {
        public List<TravelNoteResutlDto> Data;

        public ScenicInfoController() { }

        public async Task GetData()
        {
            // Later calls reuse the cached list, so opening the screen again does not fetch again.
            if (Data == null)
            {
                Data = await ScenicAreaService.Instance.GetTravelNoteSum(0, 100);
            }
        }
    }

    public class ScenicInformationGui : BaseGui
    {
        private PageTableView tableView;

        private ScenicInfoController controller;

        public override void Init()
        {
            base.Init();
            controller = new ScenicInfoController();
            var parent = GetComponent<GameObjectRef>();
            OpenHeader(parent);
            tableView = parent["View"].GetComponent<PageTableView>();
            // Cells must be ScenicNoteItem, or the cast throws.
            tableView.IrregularTableView.SetCellCallback = (cell, index) =>
            {
                ScenicNoteItem item = (ScenicNoteItem) cell;
                item.SetData(controller.Data[index]);
            };
        }

        public override async void OnInitDataStart()
        {
            await controller.GetData();
            base.OnInitDataStart();
            // A null result loads an empty table.
            tableView.Load(controller.Data?.Count ?? 0);
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            GuiHeader header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "资讯", GuiHeader.BackType.Normal);
        }
    }
}
