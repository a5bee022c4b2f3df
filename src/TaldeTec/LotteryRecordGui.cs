/*
 * Shows the user's prize history in a TableView. During the data phase it fetches the records,
 * shows or parks the empty-state panel, and builds or reloads the list. While open it publishes
 * EnterLotteryEvent to move LotteryGui off-screen, and on Close it publishes ExitLotteryEvent to
 * bring it back.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using System.Threading.Tasks;

namespace TaldeTec
{
    public class LotteryRecordGui : BaseGui
    {
        private List<LotteryRecordDto> _records;
        private TableView _tableView;

        private GameObjectRef _refs;
        private Transform _nullRecord;
        private readonly Vector3 _closeFramePos = new Vector3(-1300, 0, 0);
        public override void Init()
        {

            base.Init();
            _refs = GetComponent<GameObjectRef>();

            _nullRecord = _refs["NullRecord"].transform;
            OpenUiGameobject(_refs);
        }

        private async void OpenUiGameobject(GameObjectRef refs)
        {
            GuiHeader header =
                await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true, true);
            header.Init(this, "获奖记录", GuiHeader.BackType.Normal);
            
        }

        public override async void OnInitDataStart()
        {
            await GetRecord();
            base.OnInitDataStart();
        }

        public override void OnAppearEnd()
        {
            // Sent once the screen has appeared, so LotteryGui slides away behind it.
            this.Publish(new EnterLotteryEvent());
            base.OnAppearEnd();
        }

        public override void Open()
        {
            base.Open();
        }

        public override void OnDisappearStart()
        {

            base.OnDisappearStart();
        }

        public override void Close()
        {
            // Restores LotteryGui before the base close runs.
            this.Publish(new ExitLotteryEvent());
            base.Close();
        }

        private async Task GetRecord()
        {
            _records = await GradeService.Instance.GetGradeRecordsHph();
            // Empty or failed loads show the empty-state panel and clear any rows already shown.
            if (_records == null || _records.Count == 0)
            {
                _nullRecord.localPosition = Vector3.zero;
                if (_tableView != null)
                {
                    _tableView.ReLoad(0, true, true);
                }
                return;
            }
            _nullRecord.localPosition = _closeFramePos;


            // The TableView and its item callback are set up on the first non-empty load only;
            // later loads just reload the row count. The callback reads the _records field, so
            // rows always come from the latest fetch, and Index shows a 1-based position, so i = 0
            // shows 1.
            if (_tableView == null)
            {
                _tableView = _refs["TableView"].GetComponent<TableView>();
                _tableView.SetItemCallBack = (o, i) =>
                {
                    LotteryRecordItem rc = o.GetComponent<LotteryRecordItem>();
                    rc.SetData(_records[i]);
                    int j = i + 1;
                    rc.Index.text = j.ToString();
                };

                _tableView.InitList(_records.Count);
            }
            else
            {
                _tableView.ReLoad(_records.Count, true, true);
            }

        }
    }
}
