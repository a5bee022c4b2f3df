/*
 * Runs the package page for one category, using the controller's second list (key true). Init
 * wires the sort, sales-count and screening controls, and every one of them resets the table and
 * reloads page 1 with the shared condition. InitHeader finds the table, builds the category tabs
 * and loads the screening options. OnInitDataStart takes the category id from the page arguments
 * and copies scenic and city from the main page's choice. Its sortView.SetDefault call fires the
 * sort callback, and that callback performs the first load.
 */
using System.Collections.Generic;
using System.Dynamic;
using UnityEngine;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace TaldeTec
{
    public class SelfGuidePackageNextGui : BaseGui
    {
        private PageTableView tableView;

        private SelfGuidePackageCtrl packageCtrl;

        private ItemList categoryGroup;

        /// <summary>
        /// Maps each category id to its tab toggle so OnInitDataStart can switch on the opened
        /// category. Dictionary.Add throws if the id is already present.
        /// </summary>
        private Dictionary<int, Toggle> toggleGroup = new Dictionary<int, Toggle>();

        private PackageTourConditionDto condition;

        private Toggle sortToggle;

        private GameObject sortBtn;

        private Toggle saleNumToggle;

        private Text sortText;

        [SerializeField] private SelfGuidePackageSortView sortView;

        [SerializeField] private SelfGuideScreeningView screeningView;

        /// <summary>
        /// Id of the category whose list is shown. It is set on open and after each category
        /// switch, so clicking that tab again is ignored.
        /// </summary>
        private int lastCatogray;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            categoryGroup = refs["CategoryGroup"].GetComponent<ItemList>();
            sortText = refs["ChooseText"].GetComponent<Text>();

            packageCtrl = CoreMgr.Instance.GetController<SelfGuidePackageCtrl>("SelfGuidePackageCtrl");

            sortBtn = refs["SortBtn"];
            // The sort button's first child holds its toggle. The sort callback switches that
            // toggle on.
            sortToggle = sortBtn.transform.GetChild(0).GetComponent<Toggle>();
            EventTriggerListener.Get(sortBtn).OnClick += (GameObject obj) =>
            {
                sortView.Show();
            };
            EventTriggerListener.Get(refs["ScreeningBtn"]).OnClick += (GameObject obj) =>
            {
                screeningView.Show();
            };
            saleNumToggle = refs["SaleNumBtn"].GetComponent<Toggle>();
            // Sales-count sorting clears the sort view's choices and shows the default label
            // before reloading.
            EventTriggerListener.Get(saleNumToggle.gameObject).OnClick += async (GameObject obj) =>
            {
                tableView.ResetData();
                sortView.Reset();
                sortText.text = "综合排序";
                condition.page = tableView.CurPage;
                condition.sort = PackageTourConditionSortType.SaleNum;
                await packageCtrl.LoadData(condition, true);

                tableView.Load(packageCtrl.GuideDataForNext.Count);
            };

            // Runs when a sort option is picked, and also from SetDefault. It stores the sort and
            // the option's label, then reloads from page 1.
            sortView.Callback = async (sort, text) =>
            {
                sortToggle.isOn = true;

                tableView.ResetData();
                sortText.text = text;
                condition.page = tableView.CurPage;
                condition.sort = sort;
                await packageCtrl.LoadData(condition, true);

                tableView.Load(packageCtrl.GuideDataForNext.Count);

            };

            // The screening view gets this same condition object in Init, so its edits are already
            // in the query when this reload runs.
            screeningView.RefreshView = async () =>
            {
                tableView.ResetData();
                condition.page = tableView.CurPage;
                await packageCtrl.LoadData(condition, true);

                tableView.Load(packageCtrl.GuideDataForNext.Count);
            };
            // Created after the callbacks are assigned but before any of them can run, since they
            // only read condition when invoked.
            condition = new PackageTourConditionDto();
            

            InitHeader(refs);
        }



        protected override void OnDestroy()
        {
            base.OnDestroy();
            packageCtrl = null;
        }

        private async void InitHeader(GameObjectRef refs)
        {
            var header = (await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true, true));
            header.Init(this, "自助游玩套餐", GuiHeader.BackType.Normal);
            // tableView is only assigned here, after the header has been created asynchronously.
            tableView = refs["WaterFlowView"].GetComponent<PageTableView>();
            tableView.MaxLoadDataNum = 10;
            condition.limit = tableView.MaxLoadDataNum;

            // Unlike the main page, the entry is captured when the cell is bound, so a click opens
            // that entry even if the list changes later.
            tableView.WaterfallTableView.SetCellCallback = (cell, i, callback) =>
            {
                var item = (SelfGuidePackgeItem) cell;

                var data = packageCtrl.GuideDataForNext[i];
                item.SetData(data, callback);
                item.OnClick = () =>
                {
                    if (data.PackageTourData != null)
                    {
                        GuiManager.Instance.Open<SelfGuideDetailGui>(
                            data.PackageTourData.id);
                    }
                    else if (data.MemberPackageDto != null)
                    {
                        GuiManager.Instance.Open<MemberPackageGui>(
                            data.MemberPackageDto);
                    }
                    
                };
            };

            // Paging appends further pages to the key-true list and reports its new total length.
            tableView.LoadData = async () =>
            {
                condition.page = tableView.CurPage;
                await packageCtrl.LoadData(condition, true);
                tableView.AddNewData(packageCtrl.GuideDataForNext.Count);
            };

            for (var i = 0; i < packageCtrl.CategoryInfos?.Count; i++)
            {
                categoryGroup.Refresh<CategoryInfo>(i, packageCtrl.CategoryInfos[i], (data, obj) =>
                {
                    var item = obj.GetComponent<PackageLabelItem>();
                    item.BgText.text = data.name;
                    item.RealText.text = data.name;
                    // Switching category resets paging and reloads with the new category_id.
                    item.OnClick = async () =>
                    {
                        // A second click on the current category does nothing. Here lastCatogray
                        // is only set after the load finishes.
                        if (lastCatogray == data.id)
                            return;

                        tableView.ResetData();
                        condition.page = tableView.CurPage;
                        condition.category_id = data.id;
                        

                        await packageCtrl.LoadData(condition, true);
                        tableView.Load(packageCtrl.GuideDataForNext.Count);
                        lastCatogray = data.id;
                    };

                    toggleGroup.Add(data.id, obj.GetComponent<Toggle>());
                });
            }

            //筛选见面数据
            var per = await packageCtrl.SelfGuideTourService.GetPackageCondition();
            // Stores the screening options in the controller, then passes them with the shared
            // condition to the screening view.
            packageCtrl.PackageCondition = per;
            screeningView.Init(packageCtrl.PackageCondition, condition);
        }

        public override void OnInitDataStart()
        {
            tableView.ResetData();
            // The opening page passes the category id as the first argument.
            condition.category_id = (int) args[0];
            lastCatogray = condition.category_id;
            condition.page = tableView.CurPage;
            // Filters by the scenic spot and city chosen on the main page.
            condition.scenic = packageCtrl.CurChooseScenic;
            condition.city = packageCtrl.LBSService.CityCode.code;

            // Needs the tab for this id to be in toggleGroup already; an id not in it throws.
            toggleGroup[condition.category_id].isOn = true;
            screeningView.Reset();
            screeningView.SetCondition();
            // Switches on the first sort option and fires Callback with it. That callback resets
            // the table and loads the first page, so no separate load is made here.
            sortView.SetDefault();
            base.OnInitDataStart();
        }
        

        public override void Close()
        {
            base.Close();
            // The sort panel is moved away and its arrow flipped when the page closes.
            sortView.Hide();
        }

        private void OnChange(params object[] args)
        {
        }
    }
}
