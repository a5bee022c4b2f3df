/*
 * Runs the main self-guided package page. Init finds the view parts, wires the buttons and
 * subscribes to the controller's city-change notification. OnInitDataStart reads the current city,
 * loads its scenic spots, picks one, loads page 1 of packages and loads the categories.
 * OnInitDataEnd then draws scenic tabs, category labels and the package list. Picking a scenic tab
 * or changing city resets the table, reloads from page 1 into the controller's main list and
 * redraws. Scrolling loads further pages through tableView.LoadData.
 */
using System;
using UnityEngine;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace TaldeTec
{
    public class SelfGuidePackageGui : BaseGui
    {
        private PageTableView tableView;

        private SelfGuidePackageCtrl packageCtrl;

        private ItemList scenicGroup;
        private ItemList categoryGroup;

        private Text cityText;

        private PackageTourConditionDto condition;

        public override void Init()
        {
            base.Init();
            packageCtrl = CoreMgr.Instance.GetController<SelfGuidePackageCtrl>("SelfGuidePackageCtrl");
            var refs = GetComponent<GameObjectRef>();
            tableView = refs["WaterFlowView"].GetComponent<PageTableView>();


            categoryGroup = refs["ThemeContent"].GetComponent<ItemList>();


            scenicGroup = refs["ScenicList"].GetComponent<ItemList>();


            cityText = refs["CurrentArea"].GetComponent<Text>();

            // Matching RemoveObserver in OnDestroy, so the controller stops calling this page once
            // it is destroyed.
            packageCtrl.AddObserver("shangeSelfGuidePackageCity", OnChange);


            EventTriggerListener.Get(refs["SelectAreaBtn"]).OnClick += (obj) =>
            {
                AudioManager.Instance.PlayAudio("Click");
                GuiManager.Instance.Open<ChangeCityGui>();
            };

            EventTriggerListener.Get(refs["SearchSetMealBtn"]).OnClick += (obj) =>
            {
                AudioManager.Instance.PlayAudio("Click");
                GuiManager.Instance.Open<SearchPackageGui>();
            };

            EventTriggerListener.Get(refs["PhoneBtn"]).OnClick += (obj) =>
            {
                AudioManager.Instance.PlayAudio("Click");
                TipManager.Instance.ShowNewPop3(
                    GeneralText.FensaBexPhoneNumber,
                    GeneralText.PopTitle1,
                    "确定要拨打客服电话吗？",
                    "确认",
                    "取消",
                    () => { Application.OpenURL(string.Format(GeneralText.PhoneFormat, GeneralText.FensaBexPhoneNumber)); },
                    null,
                    "FFBA27");
            };
            // The shared query object. The scenic tabs, city change and paging all change and
            // reuse this one instance.
            condition = new PackageTourConditionDto();

            InitHeader(refs);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            packageCtrl.RemoveObserver("shangeSelfGuidePackageCity", OnChange);
            packageCtrl = null;
        }

        private async void InitHeader(GameObjectRef refs)
        {
            var header = (await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true, true));
            header.Init(this, "自助游玩套餐", GuiHeader.BackType.Normal);
            // The page size also becomes the query limit, so each request asks for as many rows as
            // the table shows per page.
            tableView.MaxLoadDataNum = 10;
            condition.limit = tableView.MaxLoadDataNum;

            tableView.WaterfallTableView.SetCellCallback = (cell, i, callback) =>
            {
                SelfGuidePackgeItem item = (SelfGuidePackgeItem) cell;
                item.OnClick = () =>
                {
                    AudioManager.Instance.PlayAudio("Click");
                    // Reads GuideData[i] when the click happens, not when the cell is bound, so it
                    // opens whatever entry is at that index now. Tour entries open the detail page
                    // and member entries open the member package page.
                    if (packageCtrl.GuideData[i].PackageTourData != null)
                    {
                        GuiManager.Instance.Open<SelfGuideDetailGui>(
                            packageCtrl.GuideData[i].PackageTourData.id);
                    }
                    else if (packageCtrl.GuideData[i].MemberPackageDto != null)
                    {
                        GuiManager.Instance.Open<MemberPackageGui>(
                            packageCtrl.GuideData[i].MemberPackageDto);
                    }
                    
                };
                item.SetData(packageCtrl.GuideData[i], callback);
            };

            // Called when the table wants another page. The query asks for CurPage, and AddNewData
            // gets the total list length after the append.
            tableView.LoadData = async () =>
            {
                condition.page = tableView.CurPage;
                await packageCtrl.LoadData(condition, false);

                tableView.AddNewData(packageCtrl.GuideData.Count);
            };
        }

        private 
        void RefreshCategoryInfos()
        {
            categoryGroup.Reset();
            // The ?. makes the comparison false when CategoryInfos is null, so no labels are
            // drawn.
            for (var i = 0; i < packageCtrl.CategoryInfos?.Count; i++)
            {
                categoryGroup.Refresh<CategoryInfo>(i, packageCtrl.CategoryInfos[i], async (data, obj) =>
                {
                    var item = obj.GetComponent<PackageLabelItem>();
                    item.BgText.text = data.name;
                    item.OnClick = () =>
                    {
                        AudioManager.Instance.PlayAudio("Click");
                        // Passes the category id, which the category page reads as args[0].
                        GuiManager.Instance.Open<SelfGuidePackageNextGui>(data.id);
                    };
                   
                    // An empty icon name skips the download and leaves the label's current image.
                    if (!string.IsNullOrEmpty(data.icon))
                    {
                        var tex = await AssetCacheService.Instance.LoadTexture2DFromServer(data.icon);
                        item.Icon.ChangeImageSprite(tex);
                    }
                });
            }
        }


        public override async void OnInitDataStart()
        {
            // The query's city comes from the location service's current city code.
            condition.city = packageCtrl.LBSService.CityCode.code;
            var list = await 
                packageCtrl.LBSService.GetScenicsByCity(condition.city);
            packageCtrl.CityScenicses = list;

            // Picks a scenic spot for the query before the first package load.
            ChooseScenic();

            // Reading CurPage after ResetData gives the page the reset table starts from. LoadData
            // clears the old list only when that page is 1.
            tableView.ResetData();
            condition.page = tableView.CurPage;

            //获取套餐列表
            await packageCtrl.LoadData(condition);

            var infos = await packageCtrl.SelfGuideTourService.GetCategorys();
            packageCtrl.CategoryInfos = infos;

            // The base call comes last, after scenic spots, packages and categories are all in the
            // controller for OnInitDataEnd to draw.
            base.OnInitDataStart();
        }

        public override void OnInitDataEnd()
        {
            base.OnInitDataEnd();

            RefreshScenic();
            RefreshCategoryInfos();
            tableView.Load(packageCtrl.GuideData.Count);
        }

        private void ChooseScenic()
        {
            // The ?. comparison is false when CityScenicses is null, so the loop does not run.
            for (int i = 0; i < packageCtrl.CityScenicses?.Count; i++)
            {
                // Only an unset scenic (0) is replaced, so the first spot in the list wins. A
                // nonzero scenic from an earlier choice is kept as it is.
                if (condition.scenic == 0)
                {
                    condition.scenic = packageCtrl.CityScenicses[i].id;
                    packageCtrl.CurChooseScenic = condition.scenic;
                }
            }
        }

        private void RefreshScenic()
        {
            scenicGroup.Reset();
            for (var i = 0; i < packageCtrl.CityScenicses?.Count; i++)
            {
                scenicGroup.Refresh<CityScenicsDto>(i, packageCtrl.CityScenicses[i], (data, obj) =>
                {
                    var item = obj.GetComponent<PackageLabelItem>();
                    item.BgText.text = data.name;
                    item.RealText.text = data.name;
                    // The tab for the spot in the query starts switched on.
                    item.Toggle.isOn = condition.scenic == data.id;
                    item.OnClick = async () =>
                    {
                        // Clicking the tab that is already selected does nothing.
                        if (condition.scenic == data.id)
                        {
                            return;
                        }

                        // Resets the table, switches the query and the controller's
                        // CurChooseScenic to the new spot, and reloads from the first page.
                        tableView.ResetData();
                        condition.scenic = data.id;
                        packageCtrl.CurChooseScenic = condition.scenic;
                        condition.page = tableView.CurPage;
                        await packageCtrl.LoadData(condition);

                        tableView.Load(packageCtrl.GuideData.Count);
                    };
                });
            }
        }


        private 
        async void OnChange(params object[] args)
        {
            // The header city name is updated on every notification, even when the city code is
            // unchanged.
            cityText.text = packageCtrl.LBSService.CityCode.name;

            var code = condition.city;
            condition.city = packageCtrl.LBSService.CityCode.code;

            // Nothing reloads unless the city code changed.
            if (!condition.city.Equals(code))
            {
                // Clearing the scenic lets ChooseScenic take the first spot of the new city
                // instead of keeping the old city's spot.
                condition.scenic = 0;

                var list = await 
                    packageCtrl.LBSService.GetScenicsByCity(condition.city);
                packageCtrl.CityScenicses = list;

                ChooseScenic();

                tableView.ResetData();
                condition.page = tableView.CurPage;
                await packageCtrl.LoadData(condition);
                RefreshScenic();

                tableView.Load(packageCtrl.GuideData.Count);
            }
        }
    }
}
