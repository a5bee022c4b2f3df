/*
 * Loads one place or public place into a detail view model, then supplies its comments, figure
 * cards and like state. RefreshDataAsync reads the view model's PlaceDataType and records which
 * comment and like types apply. GetCardVms, GetCommentsAsync, RefreshLoveAsync, AddComment and
 * AddLove all reuse those recorded types, so they should run after a refresh. The like count and
 * comment count are sometimes refetched from the server and sometimes adjusted locally. Place
 * details come from the cached lists in PlaceService and PublicPlaceService.
 */
using System.Threading.Tasks;
using FensaBex.Common;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class PlaceInfoController : PlaceInfoControllerBase
    {
        [Inject] public PlaceService PlaceService;
        [Inject] public LoveService LoveService;
        [Inject] public CommentService CommentService;
        [Inject] public FigureService FigureService;
        [Inject] public PublicPlaceService PublicPlaceService;

        /// <summary>
        /// Each template puts its value into {0}. When the source value is empty, or the ticket
        /// price is zero, the template is skipped and an empty string is shown instead.
        /// </summary>
        private const string ClassStr = "<b>类别</b>: {0}";
        private const string AddressStr = "<b>地址</b>: {0}";
        private const string PublicPlacePriceStr = "<b>客单价</b>: ¥{0}";
        private const string OpenTimeStr = "<b>时间</b>: {0}";
        private const string GuideStr = "<b>游览时长</b>: {0}";
        private const string PlacePriceStr = "<b>景区费用</b>: ¥{0}";
        /// <summary>
        /// These fields are set only by RefreshDataAsync. Until a refresh has run, they hold each
        /// enum's default value, which is what the comment and like calls would then use.
        /// </summary>
        private PlaceDataType placeDataType;
        private CommentType commentType;
        private LoveType loveType;
        private LoveType placeCommentType;

        /// <summary>
        /// This method is async void so it can override the base hook, which means callers cannot
        /// await it. Use RefreshDataAsync when completion matters.
        /// </summary>
        public override async void RefreshData(PlaceInfoViewModel viewModel)
        {
            await RefreshDataAsync(viewModel);
        }

        public async Task RefreshDataAsync(PlaceInfoViewModel viewModel)
        {
            // The view model stores the kind as an int: 0 is Place and 1 is PublicPlace. Any other
            // value loads nothing and keeps the previous state fields, but RefreshView is still
            // set.
            placeDataType = (PlaceDataType) viewModel.PlaceDataType;
            if (placeDataType == PlaceDataType.Place)
            {
                commentType = CommentType.Place;
                loveType = LoveType.Place;
                placeCommentType = LoveType.PlaceComment;
                // The place is looked up in PlaceService's cached list, which is fetched on first
                // use.
                var placeDto = await PlaceService.GetPlacesById(viewModel.PlaceId);
                if (placeDto != null)
                {
                    viewModel.Hot = placeDto.hot;
                    viewModel.Audio = placeDto.audio;
                    viewModel.PlaceName = placeDto.name;
                    viewModel.Image = placeDto.details_image_name;
                    viewModel.Intro = placeDto.intro;
                    viewModel.Phone = placeDto.phone;
                    viewModel.Address = string.IsNullOrEmpty(placeDto.address)
                        ? ""
                        : string.Format(AddressStr, placeDto.address);
                    viewModel.PlayTime = string.IsNullOrEmpty(placeDto.place_time)
                        ? ""
                        : string.Format(GuideStr, placeDto.place_time);
                    // A ticket price of zero counts as no price and produces an empty line. A
                    // price of 30 would format to the bold label followed by ¥30.
                    viewModel.Price = placeDto.ticket_price == 0
                        ? ""
                        : string.Format(PlacePriceStr, placeDto.ticket_price);
                    viewModel.OpenTime = string.IsNullOrEmpty(placeDto.open_time)
                        ? ""
                        : string.Format(OpenTimeStr, placeDto.open_time);
                    // Labels are cleared first so repeated refreshes do not pile up. Split keeps
                    // empty pieces, so "a,,b" gives three labels, one of them empty.
                    viewModel.Labels.Clear();
                    if (!string.IsNullOrEmpty(placeDto.labels))
                    {
                        var split = placeDto.labels.Split(',');
                        for (var i = 0; i < split.Length; i++)
                        {
                            viewModel.Labels.Add(split[i]);
                        }
                    }
                }
            }
            else if (placeDataType == PlaceDataType.PublicPlace)
            {
                commentType = CommentType.PublicPlace;
                loveType = LoveType.PublicPlace;
                placeCommentType = LoveType.PublicPlaceComment;
                var publicPlaceDto = await PublicPlaceService.GetPublicPlacesById(viewModel.PlaceId);
                if (publicPlaceDto != null)
                {
                    // Public places have no audio, so the field is blanked rather than keeping a
                    // previous place's value.
                    viewModel.Audio = "";
                    viewModel.Hot = publicPlaceDto.hot;
                    viewModel.PlaceName = publicPlaceDto.name;
                    viewModel.Image = publicPlaceDto.details_image_name;
                    viewModel.Intro = publicPlaceDto.intro;
                    viewModel.Phone = publicPlaceDto.phone;
                    viewModel.Address = string.IsNullOrEmpty(publicPlaceDto.address)
                        ? ""
                        : string.Format(AddressStr, publicPlaceDto.address);
                    // For public places the PlayTime slot shows the classification under the
                    // category label, not a visit duration.
                    viewModel.PlayTime = string.IsNullOrEmpty(publicPlaceDto.classification)
                        ? ""
                        : string.Format(ClassStr, publicPlaceDto.classification);
                    // Here the price is a string, so emptiness is checked instead of zero.
                    viewModel.Price = string.IsNullOrEmpty(publicPlaceDto.price)
                        ? ""
                        : string.Format(PublicPlacePriceStr, publicPlaceDto.price);
                    viewModel.OpenTime = string.IsNullOrEmpty(publicPlaceDto.open_time)
                        ? ""
                        : string.Format(OpenTimeStr, publicPlaceDto.open_time);
                    viewModel.Labels.Clear();
                    if (!string.IsNullOrEmpty(publicPlaceDto.labels))
                    {
                        var split = publicPlaceDto.labels.Split(',');
                        for (var i = 0; i < split.Length; i++)
                        {
                            viewModel.Labels.Add(split[i]);
                        }
                    }
                }
            }

            // This is set even when no DTO was found, so the view redraws and keeps its previous
            // values.
            viewModel.RefreshView = true;
        }

        /// <summary>
        /// Builds figure cards only for the Place kind with a known explore record. It empties
        /// viewModel.Cards but returns the new cards in a separate collection, so the caller must
        /// place them.
        /// </summary>
        public async Task<ModelCollection<ExploreFigureItemViewModel>> GetCardVms(PlaceInfoViewModel viewModel,
            PlaceExploreDto placeExplore)
        {
            viewModel.Cards.Clear();
            var cards = new ModelCollection<ExploreFigureItemViewModel>();
            if (placeDataType == PlaceDataType.Place && placeExplore != null)
            {
                var cardDtos = await FigureService.GetFigureByExploreId(placeExplore.explore_id);
                if (cardDtos != null)
                {
                    for (var i = 0; i < cardDtos.Count; i++)
                    {
                        // Each card view model is created through the controller, so it is
                        // registered like any other view model.
                        var exploreFigureItemViewModel = this.CreateViewModel<ExploreFigureItemViewModel>();
                        exploreFigureItemViewModel.FigureId = cardDtos[i].id;
                        exploreFigureItemViewModel.IsGot = cardDtos[i].is_obtain;
                        exploreFigureItemViewModel.ExploreId = cardDtos[i].explore_id;
                        exploreFigureItemViewModel.IconName = cardDtos[i].figure_picture;
                        cards.Add(exploreFigureItemViewModel);
                    }
                }
            }

            return cards;
        }

        public async Task<ModelCollection<PublicCommentItemViewModel>> GetCommentsAsync(PlaceInfoViewModel viewModel)
        {
            // The shown comments are cleared, and the first page (arguments 1 and 5) is built into
            // a new collection for the caller to assign. AddComment later trims the shown list to
            // five entries.
            viewModel.Comments.Clear();
            var commentVMs = new ModelCollection<PublicCommentItemViewModel>();
            var commentsPage = await CommentService.GetCommentsPage(commentType, viewModel.PlaceId, 1, 5);
            if (commentsPage != null)
            {
                for (var index = 0; index < commentsPage.Count; index++)
                {
                    var item = commentsPage[index];
                    var commentVM = this.CreateViewModel<PublicCommentItemViewModel>();
                    commentVM.CommentId = item.id;
                    commentVM.IsLove = item.is_like;
                    commentVM.UserId = item.user_id;
                    commentVM.Content = item.content;
                    commentVM.UserName = item.user_name;
                    commentVM.UserIcon = item.icon_name;
                    // Each comment carries the like type and comment type chosen by the last
                    // refresh, so liking a comment targets the right kind.
                    commentVM.LoveType = (int) placeCommentType;
                    commentVM.LikeNum = item.like_num;
                    commentVM.CommentType = (int) commentType;
                    // When created_at is null, Time is left unset.
                    if (item.created_at != null)
                        commentVM.Time = TimeCycle.SetTimeText((System.DateTime) item.created_at);
                    commentVMs.Add(commentVM);
                }
            }

            return commentVMs;
        }

        public async Task RefreshLoveAsync(PlaceInfoViewModel viewModel)
        {
            // The two requests run one after the other. The displayed string is then formatted
            // from the fetched count.
            viewModel.IsLove = await LoveService.GetLove(loveType, viewModel.PlaceId);
            viewModel.LikeNum = await LoveService.GetLoveNums(loveType, viewModel.PlaceId);
            viewModel.LikeNumStr = TaldeTec.LoveService.GetLoveNumStr(viewModel.LikeNum);
        }

        /// <summary>
        /// Another async void override wrapper; callers that must wait should use
        /// RefreshCommentSumAsync.
        /// </summary>
        public override async void RefreshCommentSum(PlaceInfoViewModel viewModel)
        {
            await RefreshCommentSumAsync(viewModel);
        }

        public async Task RefreshCommentSumAsync(PlaceInfoViewModel viewModel)
        {
            // The count is stored as text, and AddCommentNum parses it back, so it must remain a
            // plain integer string.
            viewModel.CommentNum = (await CommentService.GetCommentNums(commentType, viewModel.PlaceId)).ToString();
        }

        public void AddCommentNum(PlaceInfoViewModel viewModel)
        {
            // A local increment with no server call; for example, "12" becomes "13". int.Parse
            // throws if CommentNum is not an integer string.
            viewModel.CommentNum = (int.Parse(viewModel.CommentNum) + 1).ToString();
        }

        public async void AddComment(PlaceInfoViewModel viewModel, string content,
            System.Action callback = null)
        {
            // The place id is sent as both place_id and typeId, and the comment type comes from
            // the last refresh.
            var commentDto = await CommentService.SetComment(new CommentDto()
            {
                CommentType = commentType, place_id = viewModel.PlaceId, typeId = viewModel.PlaceId,
                content = content
            });
            // A null result means the comment was not saved, so nothing is shown or added.
            if (commentDto == null)
                return;
            TipManager.Instance.Toast("发送成功");
            var commentVM = this.CreateViewModel<PublicCommentItemViewModel>();
            commentVM.CommentId = commentDto.id;
            commentVM.UserId = commentDto.user_id;
            commentVM.IsLove = commentDto.is_like;
            commentVM.Content = commentDto.content;
            commentVM.UserIcon = commentDto.icon_name;
            commentVM.UserName = commentDto.user_name;
            commentVM.LikeNum = commentDto.like_num;
            commentVM.LoveType = (int) placeCommentType;
            commentVM.CommentType = (int) commentDto.CommentType;
            if (commentDto.created_at != null)
                commentVM.Time = TimeCycle.SetTimeText((System.DateTime) commentDto.created_at);
            // At most five comments are kept on screen. With five or more shown, the last one is
            // dropped before the new comment goes to the top, so a count of 5 stays at 5.
            if (viewModel.Comments.Count > 4)
            {
                viewModel.Comments.RemoveAt(viewModel.Comments.Count - 1);
            }

            viewModel.Comments.Insert(0, commentVM);
            viewModel.IsRefreshComment = true;
            // The total is refetched rather than incremented. The callback runs only after that,
            // and only when the comment was saved.
            await RefreshCommentSumAsync(viewModel);
            callback?.Invoke();
        }

        /// <summary>
        /// SetLove returns the new like state. The count is then moved by one locally and clamped
        /// at zero, so a count of 0 that becomes unliked stays 0 instead of -1.
        /// </summary>
        public override async void AddLove(PlaceInfoViewModel viewModel)
        {
            base.AddLove(viewModel);
            viewModel.IsLove = await LoveService.SetLove(loveType, viewModel.PlaceId);
            var likeNum = viewModel.LikeNum;
            likeNum += viewModel.IsLove ? 1 : -1;
            likeNum = likeNum < 0 ? 0 : likeNum;
            viewModel.LikeNum = likeNum;
            viewModel.LikeNumStr = TaldeTec.LoveService.GetLoveNumStr(likeNum);
            // Both events carry the place id so subscribers can update just this place. The second
            // one sets RestPos to false.
            Publish(new RefreshSelfGuideTourPlacesEvent()
                {PlaceId = viewModel.PlaceId});
            Publish(new RefreshSinglePlaceLoveEvent()
                {PlaceId = viewModel.PlaceId, RestPos = false});
        }

        /// <summary>
        /// The int PlaceDataType on the view model is cast to this enum: Place is 0 and PublicPlace
        /// is 1.
        /// </summary>
        public enum PlaceDataType
        {
            Place,
            PublicPlace
        }
    }
}
