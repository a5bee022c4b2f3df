/*
 * Shows a member package's details and its buyer comments. Init finds the widgets and wires the
 * buy button, the phone button, the Product/Comment tab selector and a paged comment table.
 * OnInitDataStart then refetches the package, fills the view and loads the first page of comments.
 * The package DTO and the comment list are fields shared by the view refresh, the table's cell
 * callback and its LoadData pager, so RefreshComment has to fill comments before later pages are
 * appended. For Gold packages, a RefreshMemberPackageEvent switches between the buy button and the
 * owned marker again after the user's pay code changes.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaldeTec;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class MemberPackageGui : BaseGui
    {
        [SerializeField]
        private PageTableView table;

        private DuideTourSelect duideTourSelect;

        private Text buyMoney, oldMoney;

        private Image introduceImage, contentImage;

        private Text buySum;

        private GameObject buyBtnGo, unBuyGo;

        private ScrollRect contentScroll;

        /// <summary>
        /// Outer scroll view that passes drags on to the child scroll that Choose hands it.
        /// </summary>
        private ScrollBuildInDrag mainView;

        private GoodService goodService;

        /// <summary>
        /// Set in OnInitDataStart and read by the pager, the refresh event handler and the buy
        /// click.
        /// </summary>
        private MemberPackageDto memberPackageDto;

        /// <summary>
        /// RefreshComment replaces the whole list, and each later page from LoadData is appended to
        /// it; cell index i reads comments[i].
        /// </summary>
        private List<PackageCommentDto> comments;

        private SelfGuideTourService selfGuideTourService;

        public override void Init()
        {
            base.Init();
            goodService = uFrame.Kernel.uFrameKernel.Container.Resolve<GoodService>((string)null, false, (object[])null);
            selfGuideTourService = uFrame.Kernel.uFrameKernel.Container.Resolve<SelfGuideTourService>((string)null, false, (object[])null);
            GameObjectRef component = GetComponent<GameObjectRef>();
            CreateHeader(component);
            buyMoney = component["BuyMoney"].GetComponent<Text>();
            oldMoney = component["OldMoney"].GetComponent<Text>();
            buySum = component["BuySum"].GetComponent<Text>();
            introduceImage = component["IntroduceImage"].GetComponent<Image>();

            contentImage = component["ContentImage"].GetComponent<Image>();
            // The ScrollRect is taken from the content image's direct parent, so the image has to
            // sit right under that scroll object.
            contentScroll = contentImage.transform.parent.GetComponent<ScrollRect>();

            mainView = component["View"].GetComponent<ScrollBuildInDrag>();
            duideTourSelect = component["Select"].GetComponent<DuideTourSelect>();

            buyBtnGo = component["BuyBtn"];
            unBuyGo = component["UnBuy"];

            EventTriggerListener.Get(component["PhoneBtn"]).OnClick += Phone_OnClick;

            EventTriggerListener.Get(buyBtnGo).OnClick += BuyTour_OnClick;
            duideTourSelect.ChooseChange += Choose;
            InitTableView();
            // Only Gold packages react: the buy button shows when the user is not Gold, and the
            // owned marker shows when they are; other packages keep what RefreshView set.
            this.OnEvent<RefreshMemberPackageEvent>().Subscribe(delegate (RefreshMemberPackageEvent p)
            {
                if (memberPackageDto.vip_type == PayCode.Gold)
                {
                    buyBtnGo.SetActive(UserService.Instance.PayCode != PayCode.Gold);
                    unBuyGo.SetActive(UserService.Instance.PayCode == PayCode.Gold);
                }
            }).DisposeWith(this);
            ((LayoutGroup)mainView.GetComponent<VerticalLayoutGroup>()).padding.bottom += (int)(SafeAreaPanel.BottomMagin + SafeAreaPanel.TopMagin);
        }
        private void InitTableView()
        {
            // Ten comments per page; the same page size goes to the service in both RefreshComment
            // and LoadData.
            table.MaxLoadDataNum = 10;
            table.IrregularTableView.SetCellCallback = delegate (IrregularTableViewCell o, int i)
            {
                // The cast assumes the table's cells are PackageCommentItem objects.
                PackageCommentItem item = o as PackageCommentItem;
                item.SetData(comments[i]);
            };
            table.LoadData = (Action)async delegate
             {
                 // Fetches page CurPage and appends it; AddNewData gets the new total, e.g. 10
                 // already loaded plus 4 fetched passes 14.
                 List<PackageCommentDto> packageCommentDtos = await goodService.GetPackageComments(memberPackageDto.goods_id, table.CurPage, table.MaxLoadDataNum);
                 for (int i = 0; i < packageCommentDtos.Count; i++)
                 {
                     comments.Add(packageCommentDtos[i]);
                 }

                 if (comments != null)
                 {
                     table.AddNewData(comments.Count);

                 }


             };

        }

        public override void Close()
        {
            base.Close();
            // Moves the product image back to its top, so the next opening starts there.
            contentScroll.content.anchoredPosition = Vector2.zero;
        }

        private async void CreateHeader(GameObjectRef refs)
        {
            GuiHeader component =
                await
                    GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true, true);
            // CreateHeader is called from Init without being awaited, so the header is set up only
            // once the prefab has been created.
            component.Init(this, "套餐详情", GuiHeader.BackType.Normal);

        }

        public override async void OnInitDataStart()
        {
            // Every opening starts on the Product tab.
            Choose(DuideTourSelect.TitleType.Product);

            // args[0] supplies the goods_id; the screen shows the refetched DTO, or args[0] itself
            // when the fetch returns null.
            MemberPackageDto memberPackageDto = (MemberPackageDto)args[0];
            this.memberPackageDto = await selfGuideTourService.GetMemberPackageInfo(memberPackageDto.goods_id) ?? memberPackageDto;
            // RefreshView and RefreshComment both read the field, so it is assigned first;
            // base.OnInitDataStart runs only after both awaits finish.
            await RefreshView();
            await RefreshComment(this.memberPackageDto.goods_id);
            base.OnInitDataStart();
        }


        /// <summary>
        /// Product shows the image scroll and Comment shows the table, and mainView gets the active
        /// one's ScrollRect; the forced rebuild updates sizes within the same frame.
        /// </summary>
        private void Choose(DuideTourSelect.TitleType type)
        {
            contentScroll.gameObject.SetActive(type == DuideTourSelect.TitleType.Product);
            table.gameObject.SetActive(type == DuideTourSelect.TitleType.Comment);
            mainView.SetChildScroll(contentScroll.gameObject.activeSelf ? contentScroll : table.IrregularTableView.ScrollRect);
            LayoutRebuilder.ForceRebuildLayoutImmediate(mainView.rectTransform());
        }

        private async Task RefreshComment(int goodId)
        {

            // The table is reset before the first fetch, so the request uses the reset page state.
            table.ResetData();
            comments = await goodService.GetPackageComments(goodId, table.CurPage, table.MaxLoadDataNum);

            if (comments != null)
            {
                // A null result leaves the table empty after the reset.
                table.Load(comments.Count);
            }

        }

        private async Task RefreshView()
        {
            if (memberPackageDto != null)
            {
                // The buy button and the owned marker depend only on whether the user is Gold, not
                // on the package's vip_type.
                buyBtnGo.SetActive(UserService.Instance.PayCode != PayCode.Gold);
                unBuyGo.SetActive(UserService.Instance.PayCode== PayCode.Gold);
                buySum.text = memberPackageDto.sale_num.ToString();
                buyMoney.text = string.Format(GeneralText.PriceFormat, memberPackageDto.price);
                oldMoney.text = string.Format(GeneralText.PriceFormat, memberPackageDto.market_price);
                // Only the first gallery entry is loaded, as the intro image.
                if (memberPackageDto.gallery != null && memberPackageDto.gallery.Length > 0
                    && !string.IsNullOrEmpty(memberPackageDto.gallery[0]))
                {
                    Texture2D packageTexture2D = await AssetCacheService.Instance.LoadTexture2DFromServer(memberPackageDto.gallery[0]);
                    introduceImage.ChangeImageSprite(packageTexture2D);
                }
                if (!String.IsNullOrEmpty(memberPackageDto.desc))
                {
                    // desc is passed as a texture address; SetNativeSize lets the scroll content
                    // take the image's real height.
                    Texture2D packageTexture2D = await AssetCacheService.Instance.LoadTexture2DFromServer(memberPackageDto.desc);
                    contentImage.ChangeImageSprite(packageTexture2D);
                    contentImage.SetNativeSize();
                }

                duideTourSelect.SetCommentNum(memberPackageDto.comment_count);
            }
        }

        private void BuyTour_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            if (VisitorService.Instance.IsVisitor(true))
                return;
            // Opens the pay screen for the package's vip_type; visitors have already been turned
            // away above.
            GuiManager.Instance.Open<PayGui>(PayType.Login, memberPackageDto.vip_type, false);

        }
        private void Phone_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            // Dialing happens only in the confirm callback; the cancel action is null.
            TipManager.Instance.ShowNewPop3(GeneralText.FensaBexPhoneNumber, GeneralText.PopTitle1, "确定要拨打客服电话吗？", "确认", "取消", delegate
            {
                Application.OpenURL(string.Format(GeneralText.PhoneFormat, GeneralText.FensaBexPhoneNumber));
            }, null, "FFBA27");
        }

    }

}
