/*
 * Lists the user's received packages under three tag toggles in a paged table whose rows come from
 * the controller's Packages list. On data init the screen selects NoAppointment and loads its
 * first page. Toggle clicks switch the tag and reload. The table's LoadData hook appends further
 * pages, and a refreshSelfReceivePackage notification reloads the list, optionally switching tag
 * first.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ReceivePackageGui : BaseGui
    {
        /// <summary>
        /// This map and the next one hold the same pairs in both directions, one for click lookups
        /// and one for selecting a toggle by tag.
        /// </summary>
        private Dictionary<GameObject, PackageTag> btnPackageTagsMap = new Dictionary<GameObject, PackageTag>();
        private Dictionary<PackageTag, GameObject> packageTagBtnsMap = new Dictionary<PackageTag, GameObject>();
        private PageTableView table;
        private ReceivePackageCtr controller;
        private GameObject guide;

        public override void Init()
        {
            base.Init();
            controller = CoreMgr.Instance.GetController<ReceivePackageCtr>("ReceivePackageCtr");
            var refs = GetComponent<GameObjectRef>();
            InitHeader(refs);
            guide = refs["Guide"];

            EventTriggerListener.Get(refs["GuideClickBg"]).OnClick += (o) =>
            {
                guide.SetActive(false);
            };
            
            InitPageTableView(refs["ScrollView"].GetComponent<PageTableView>());

            btnPackageTagsMap.Add(refs["All"],PackageTag.All);
            btnPackageTagsMap.Add(refs["Booked"],PackageTag.Booked);
            btnPackageTagsMap.Add(refs["NoAppointment"],PackageTag.NoAppointment);
            packageTagBtnsMap.Add(PackageTag.All,refs["All"]);
            packageTagBtnsMap.Add(PackageTag.Booked,refs["Booked"]);
            packageTagBtnsMap.Add(PackageTag.NoAppointment,refs["NoAppointment"]);

            EventTriggerListener.Get(refs["All"]).OnClick += Toggle_OnClick;
            EventTriggerListener.Get(refs["Booked"]).OnClick += Toggle_OnClick;
            EventTriggerListener.Get(refs["NoAppointment"]).OnClick += Toggle_OnClick;

        }
        
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            // The observer is added here and removed in OnDestroy with the same method, so the
            // pair must stay matched.
            this.controller.AddObserver("refreshSelfReceivePackage", RefreshPackage);
        }
        
        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.controller.RemoveObserver("refreshSelfReceivePackage", RefreshPackage);
        }

        private async void RefreshPackage(object[] args)
        {
            // The tag argument is optional. Without it the current tag is reloaded.
            if (args.Length > 0)
            {
                var tag = (PackageTag)args[0];
                packageTagBtnsMap[tag].GetComponent<Toggle>().isOn = true;
                this.controller.CurPackageTag = tag;
            }
            
            // The table is reset before loading. The controller empties its list only when the
            // reported CurPage is 1.
            this.table.ResetData();
            await this.controller.LoadData(this.table.CurPage, this.table.MaxLoadDataNum, ()=>
            {
                this.table.Load(this.controller.Packages.Count);
            });
          
        }

        private async void InitHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "我的套餐", GuiHeader.BackType.Normal);
        }
        
        public override void OnAppearEnd()
        {
            base.OnAppearEnd();
            Guide();
        }

        private void Guide()
        {
            // The guide is marked complete before it shows, so it appears only on the first visit.
            if (!SettingService.Instance.IsGuideComplete(9))
            {
                SettingService.Instance.SetGuideComplete(9);
                guide.SetActive(true);
            }
        }


        

        private void InitPageTableView(PageTableView view)
        {
            this.table = view;
            this.table.MaxLoadDataNum = 10;
            // Cells index the controller's Packages directly, which is why every Load and
            // AddNewData call passes Packages.Count.
            this.table.IrregularTableView.SetCellCallback = (cell, i) =>
            {
                (cell as ReceivePackageItem).SetData(this.controller.Packages[i]);
            };
            // The table calls this for further pages, and AddNewData receives the new total count.
            this.table.LoadData = async () =>
            {
                await this.controller.LoadData(this.table.CurPage, this.table.MaxLoadDataNum,  ()=>
                {
                    this.table.AddNewData(this.controller.Packages.Count);
                });
            };
        }

        public override async void OnInitDataStart()
        {
            // Every data init starts on NoAppointment, whatever tag was chosen last time.
            this.controller.CurPackageTag = PackageTag.NoAppointment;
            packageTagBtnsMap[PackageTag.NoAppointment].GetComponent<Toggle>().isOn = true;
            this.table.ResetData();
            await this.controller.LoadData(this.table.CurPage, this.table.MaxLoadDataNum);
            base.OnInitDataStart();
            // With no callback passed, Load runs here after the base call instead.
            this.table.Load(this.controller.Packages.Count);
        }

        public override void Close()
        {
            base.Close();
            // Only the current tag's list is cleared. The other tags' lists stay in the
            // controller.
            this.controller.Packages.Clear();
        }
        
        private async void Toggle_OnClick(GameObject obj)
        {
            var tag = this.btnPackageTagsMap[obj];
            // Clicking the tag that is already selected does nothing.
            if (this.controller.CurPackageTag == tag) return;

            this.controller.CurPackageTag = tag;
            this.table.ResetData();
            // Scrolling is off while the new tag loads and comes back on once its rows are laid
            // out.
            this.table.IrregularTableView.ScrollRect.enabled = false;
            await this.controller.LoadData(this.table.CurPage, this.table.MaxLoadDataNum,()=>
            {
                this.table.Load(this.controller.Packages.Count);
                this.table.IrregularTableView.ScrollRect.enabled = true;
            });
        }
    }
}
