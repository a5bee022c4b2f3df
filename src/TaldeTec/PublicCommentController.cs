/*
 * Drives a comment board view model: pages of comments come from CommentService, new comments are
 * posted through it, and likes go through LoveService, with each result written into the view
 * model's bound properties. There are two ways in. The panel methods take no view model and use
 * the most recently registered one. The command-hook overrides receive the view model from its
 * signal. Both paths end in the same private async workers. The panel's RefreshData does no work
 * itself: it fires the RefreshData signal so that the override does the loading.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FensaBex.Common;
using uFrame.IOC;
using uFrame.MVVM;

namespace TaldeTec
{
    /// <summary>
    /// Loads, posts and likes the comments of one target (TypeId, of kind CommentType, liked as
    /// PointStateType). The panel's calls without a view model act on the latest registered model.
    /// </summary>
    public class PublicCommentController : PublicCommentControllerBase
    {
        [Inject] public CommentService CommentService;
        [Inject] public LoveService LoveService;

        private const string AddCommentSucceedTip = "发送成功";
        /// <summary>
        /// Used only by the RefreshComment command hook; the panel's RefreshComment passes its own
        /// page size.
        /// </summary>
        private const int DefaultPageSize = 10;

        private PublicCommentViewModel Current
        {
            // LastOrDefault gives null when no board view model is registered, and every panel
            // entry point then returns without doing anything.
            get { return PublicCommentViewModels.LastOrDefault(); }
        }

        #region Panel entry points

        public void RefreshData()
        {
            var viewModel = Current;
            // Sender is set so that the RefreshData(viewModel) override below receives this view
            // model through the signal.
            if (viewModel != null)
                viewModel.RefreshData.OnNext(new RefreshDataCommand { Sender = viewModel });
        }

        /// <summary>
        /// Page 1 replaces the items, later pages are appended; callback runs once they are in.
        /// </summary>
        public async void RefreshComment(int page, int nums, Action callback = null)
        {
            var viewModel = Current;
            if (viewModel == null) return;
            await RefreshCommentAsync(viewModel, page, nums);
            // The callback runs after the page has been stored in CommentItems, including when the
            // service returned no rows.
            callback?.Invoke();
        }

        public async void AddComment(PublicCommentItemViewModel item, Action callback = null)
        {
            var viewModel = Current;
            if (viewModel == null || item == null) return;
            // The callback runs only when the server returned the saved comment; on a null result
            // nothing changes on the board.
            if (await AddCommentAsync(viewModel, item))
                callback?.Invoke();
        }

        public async void SetLove(int typeId, Action callback = null)
        {
            var viewModel = Current;
            if (viewModel == null) return;
            await SetLoveAsync(viewModel, typeId);
            callback?.Invoke();
        }

        #endregion

        #region Command hooks

        /// <summary>
        /// The steps are awaited one after another: like state, then like count text, then comment
        /// count. IsRefreshView is raised only after all three are in place.
        /// </summary>
        public override async void RefreshData(PublicCommentViewModel viewModel)
        {
            base.RefreshData(viewModel);
            if (viewModel == null) return;
            var loveType = (LoveType) viewModel.PointStateType;
            viewModel.IsLove = await LoveService.GetLove(loveType, viewModel.TypeId);
            // Written with the namespace because the injected field LoveService hides the type of
            // the same name, and GetLoveNumStr is called on the type.
            viewModel.LikeNum = TaldeTec.LoveService.GetLoveNumStr(await LoveService.GetLoveNums(loveType, viewModel.TypeId));
            await RefreshCommentNumAsync(viewModel);
            viewModel.IsRefreshView = true;
        }

        public override async void RefreshComment(PublicCommentViewModel viewModel)
        {
            base.RefreshComment(viewModel);
            if (viewModel != null)
                await RefreshCommentAsync(viewModel, viewModel.CurPage, DefaultPageSize);
        }

        public override async void AddComment(PublicCommentViewModel viewModel, PublicCommentItemViewModel arg)
        {
            base.AddComment(viewModel, arg);
            if (viewModel != null && arg != null)
                await AddCommentAsync(viewModel, arg);
        }

        public override async void SetLove(PublicCommentViewModel viewModel, int arg)
        {
            base.SetLove(viewModel, arg);
            if (viewModel != null)
                await SetLoveAsync(viewModel, arg);
        }

        #endregion

        private async Task RefreshCommentAsync(PublicCommentViewModel viewModel, int page, int nums)
        {
            // Any page below 1 is treated as page 1, so 0 or -3 reload the first page.
            page = page < 1 ? 1 : page;
            viewModel.CurPage = page;
            // The view reads IsLoadMore as true for pages 2 and later.
            viewModel.IsLoadMore = page > 1;
            var dtos = await CommentService.GetCommentsPage((CommentType) viewModel.CommentType, viewModel.TypeId, page, nums);
            // Cleared after the request so the table never indexes an emptied list while waiting.
            if (page == 1) viewModel.CommentItems.Clear();
            // On page 1 the items were already cleared, so a null result leaves the board empty;
            // on later pages the shown items stay.
            if (dtos == null) return;
            foreach (var dto in dtos)
            {
                // A comment posted meanwhile shifts the server pages; skip what is already shown.
                if (viewModel.CommentItems.Any(c => c.CommentId == dto.id)) continue;
                // Each row gets a new item view model created by the controller and then filled
                // from the dto.
                viewModel.CommentItems.Add(FillItem(this.CreateViewModel<PublicCommentItemViewModel>(), dto, viewModel));
            }
        }

        private async Task<bool> AddCommentAsync(PublicCommentViewModel viewModel, PublicCommentItemViewModel item)
        {
            // Both place_id and typeId are sent as the board's TypeId.
            var dto = await CommentService.SetComment(new CommentDto
            {
                CommentType = (CommentType) viewModel.CommentType, place_id = viewModel.TypeId,
                typeId = viewModel.TypeId, content = item.Content
            });
            if (dto == null) return false;
            TipManager.Instance.Toast(AddCommentSucceedTip);
            // The caller's own item object is filled from the saved dto and inserted at index 0,
            // so the newest comment shows first.
            viewModel.CommentItems.Insert(0, FillItem(item, dto, viewModel));
            // Nothing in this controller sets this flag back to false.
            viewModel.IsAddNewComment = true;
            // Re-read from the server rather than parsing the displayed text.
            await RefreshCommentNumAsync(viewModel);
            return true;
        }

        private async Task SetLoveAsync(PublicCommentViewModel viewModel, int typeId)
        {
            var loveType = (LoveType) viewModel.PointStateType;
            // Both calls use the typeId argument, which can differ from viewModel.TypeId; IsLove
            // takes whatever SetLove returns.
            viewModel.IsLove = await LoveService.SetLove(loveType, typeId);
            // LikeNum is display text ("999+"), so the count is fetched instead of adjusted.
            viewModel.LikeNum = TaldeTec.LoveService.GetLoveNumStr(await LoveService.GetLoveNums(loveType, typeId));
        }

        private async Task RefreshCommentNumAsync(PublicCommentViewModel viewModel)
        {
            // The count is kept as text, for example 12 becomes "12".
            viewModel.CommentNum = (await CommentService.GetCommentNums((CommentType) viewModel.CommentType, viewModel.TypeId)).ToString();
        }

        /// <summary>
        /// Fills the given item in place and returns that same object, so it can be used both for
        /// new rows and for the posted item.
        /// </summary>
        private static PublicCommentItemViewModel FillItem(PublicCommentItemViewModel item, CommentDto dto,
            PublicCommentViewModel viewModel)
        {
            item.CommentId = dto.id;
            item.UserId = dto.user_id;
            item.UserName = dto.user_name;
            item.UserIcon = dto.icon_name;
            item.Content = dto.content;
            item.LikeNum = dto.like_num;
            item.IsLove = dto.is_like;
            item.CommentType = viewModel.CommentType;
            // Like channel of the comment itself, derived from the board's CommentType and not
            // from PointStateType.
            item.LoveType = (int) CommentLoveType(viewModel.CommentType);
            // When the server gives no creation time, DateTime and Time keep their earlier values.
            if (dto.created_at != null)
            {
                item.DateTime = (System.DateTime) dto.created_at;
                item.Time = TimeCycle.SetTimeText((System.DateTime) dto.created_at);
            }
            return item;
        }

        /// <summary>
        /// Like channel of a comment itself, as PlaceInfoController uses for place comments.
        /// </summary>
        private static LoveType CommentLoveType(int commentType)
        {
            // global:: names the top-level CommentType enum. Place and PublicPlace each map to
            // their own channel, and every other kind falls through to Commonents.
            if (commentType == (int) global::CommentType.Place) return LoveType.PlaceComment;
            if (commentType == (int) global::CommentType.PublicPlace) return LoveType.PublicPlaceComment;
            return LoveType.Commonents;
        }
    }
}
