/*
 * Runs the package detail screen: a header, a top tab bar and several section views inside one
 * outer scroll, with three tab panels (product, comment, line) switched by Choose. Init wires the
 * subviews, maps each tab to its ScrollRect and selects the product tab. SetArgs stores the
 * package id, and OnInitDataStart fetches the package and fills the sections. The comment tab
 * loads its first page through RefreshComment and later pages through the table's LoadData, and
 * both share the comments list.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using TaldeTec;
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class SelfGuideDetailGui : BaseGui
    {
        [SerializeField]
        PageTableView table;
        int detialId;
        GoodService goodService;
        SelfGuideTourService selfGuideTourService;
        int packageTourInfoId;
        string suggestion;
        List<PackageCommentDto> comments;
        /// <summary>
        /// None means no tab has been shown yet, so Choose has no panel to hide.
        /// </summary>
        DuideTourSelect.TitleType lastType = DuideTourSelect.TitleType.None;

        Dictionary<DuideTourSelect.TitleType, ScrollRect> scrollMap = new Dictionary<DuideTourSelect.TitleType, ScrollRect>();
        ScrollRect contentScroll;
        ScrollRect commentScroll;
        ScrollRect lineScroll;

        ScrollBuildInDrag mainView;

        //顶部选择,对应的View内容，显示详情，特色，报名须知，评论详情
        public SelfGuideTopView topView;
        public SelfGuideIntroView introView;
        public SelfGuideOutLineView outlineView;
        public SelfGuideProposalView proposalView;
        public SelfGuideContentView contentView;
        public SelfGuideUseView useView;
        public SelfGuideRuleView rulView;
        public SelfGuideBottomView bottomView;
        public SelfGuideNoticeView noticeView;

        public override void Init()
        {
            base.Init();
            goodService = uFrameKernel.Container.Resolve<GoodService>();
            selfGuideTourService = uFrameKernel.Container.Resolve<SelfGuideTourService>();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);

            topView.Init();
            //内容部分
            introView.Init();
            outlineView.Init();
            proposalView.Init();
            contentView.Init();
            useView.Init();
            rulView.Init();

            bottomView.Init();

            introView.OnNoticeClick = () => {
                noticeView.Open();
            };

            // Clicking the outline simulates a pointer click on the Line tab item, which goes
            // through the tab bar's own handler, then scrolls the outer view back to the top.
            // mainView is read when the click happens, after Init has assigned it.
            outlineView.OnClick = () => {
                var go = topView.DuideTourSelect.GetItemGo(DuideTourSelect.TitleType.Line);
                if (go != null)
                {
                    ExecuteEvents.Execute<IPointerClickHandler>(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                }
                mainView.rectTransform().anchoredPosition = Vector2.zero;
            };

            mainView = refs["View"].GetComponent<ScrollBuildInDrag>();

            //订阅公用的顶部消息
            topView.DuideTourSelect.ChooseChange += Choose;

            contentScroll = refs["IntroPanel"].GetComponent<ScrollRect>();
            commentScroll = refs["CommentPanel"].GetComponent<ScrollRect>();
            lineScroll = refs["LinePanel"].GetComponent<ScrollRect>();
            // Choose looks tabs up in this map, so only these three types can be chosen.
            scrollMap.Add(DuideTourSelect.TitleType.Product, contentScroll);
            scrollMap.Add(DuideTourSelect.TitleType.Comment, commentScroll);
            scrollMap.Add(DuideTourSelect.TitleType.Line, lineScroll);
            InitTableView();

            // Adds the top and bottom safe-area margins to the bottom padding, truncated to int.
            refs["View"].GetComponent<VerticalLayoutGroup>().padding.bottom += (int)(SafeAreaPanel.BottomMagin + SafeAreaPanel.TopMagin);
            //初始化一下，默认显示详情信息
            Choose(DuideTourSelect.TitleType.Product);
        }


        public override void SetArgs()
        {
            base.SetArgs();
            if (args.Length >= 1)
            {
                // Without an argument, detialId keeps the value from the previous opening (0 if it
                // was never set).
                detialId = int.Parse(args[0].ToString());
            }
        }

        public async override void OnInitDataStart()
        {
            // Switches back to the product tab first, so a reopened screen does not start on the
            // tab left open last time.
            Choose(DuideTourSelect.TitleType.Product);
            var dto = await selfGuideTourService.GetPackageTourInfo(detialId);
            if (dto != null)
            {
                packageTourInfoId = dto.id;
                suggestion = dto.suggestion;
                // The top and intro sections are awaited in order before the remaining sections
                // are filled. The id and suggestion stored here feed the comment and line tabs
                // later.
                await topView.SetData(dto);

                await introView.SetData(dto);
                outlineView.SetData(dto);
                contentView.SetData(dto);
                useView.SetData(dto);
                rulView.SetData(dto);
                noticeView.SetData(dto);

                bottomView.SetData(dto);
            }
            base.OnInitDataStart();
            // Rebuilds the product panel layout after the data is in, so its content size matches
            // the new text.
            LayoutRebuilder.ForceRebuildLayoutImmediate(contentScroll.content);
        }

        public override void Close()
        {
            base.Close();
            // Resets the product panel to its top, so the next opening starts there.
            contentScroll.content.anchoredPosition = Vector2.zero;
        }

        /// <summary>
        /// 打开头部
        /// </summary>
        /// <param name="refs"></param>
        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "套餐详情", GuiHeader.BackType.Normal);
        }

        #region 评论表

        void InitTableView()
        {
            // Page size used by both RefreshComment and LoadData.
            table.MaxLoadDataNum = 10;

            table.IrregularTableView.SetCellCallback = (o, i) => {
                (o as PackageCommentItem).SetData(comments[i]);
            };

            table.LoadData = async () =>
            {
                //获取下一个数据
                var data = await goodService.GetPackageComments(detialId, table.CurPage, table.MaxLoadDataNum);
                // Until RefreshComment has produced a list, comments is null and extra pages are
                // dropped. Otherwise each new page is appended and the table is told the new
                // total, e.g. 10, then 20.
                if (data == null || comments == null)
                {
                    return;
                }
                for (int i = 0; i < data.Count; i++)
                {
                    comments.Add(data[i]);
                }
                if (comments != null)
                {
                    table.AddNewData(comments.Count);
                }
            };
        }

        void Choose(DuideTourSelect.TitleType type)
        {
            //如果重复了，就没必要處理
            if (lastType == type)
            {
                // Reselecting the current tab does nothing, so tapping Comment again does not
                // reload the comments.
                return;
            }
            //上次不是none，关闭之前的面板
            if (lastType != DuideTourSelect.TitleType.None)
            {
                scrollMap[lastType].gameObject.SetActive(false);
            }

            scrollMap[type].gameObject.SetActive(true);
            mainView.SetChildScroll(scrollMap[type]);

            //激活新的选项面板
            switch (type)
            {
                case DuideTourSelect.TitleType.Product:
                    //刷新一下，滚动列表,此时contentsize变大
                    LayoutRebuilder.ForceRebuildLayoutImmediate(contentScroll.content);
                    break;
                case DuideTourSelect.TitleType.Comment:
                    //评论
                    RefreshComment(packageTourInfoId);
                    break;
                case DuideTourSelect.TitleType.Line:
                    //路线
                    proposalView.SetData(suggestion);
                    // The suggestion is handed over once and then cleared, so later visits to the
                    // line tab pass null until OnInitDataStart loads the package again.
                    suggestion = null;
                    break;
            }
            lastType = type;
        }

        /// <summary>
        /// 刷新评论
        /// </summary>
        private async void RefreshComment(int goodId)
        {
            // Resets the table before fetching, so the request uses the table's CurPage after the
            // reset and the fetched list replaces any earlier comments.
            table.ResetData();

            comments = await goodService.GetPackageComments(goodId, table.CurPage, table.MaxLoadDataNum);

            if (comments != null)
            {
                table.Load(comments.Count);
            }

            LayoutRebuilder.ForceRebuildLayoutImmediate(commentScroll.content);
        }
        #endregion
    }
}
