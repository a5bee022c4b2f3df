/*
 * Drives one comment row in a list. InitUI must run first: it caches the row's child Text and
 * Image components by name and hooks the like icon's click. OnComments then fills those components
 * from a CommentData. Clicking the like icon, for a logged-in user, toggles the like through
 * LoveService and updates the cached count and icon. If the row was filled with isAsync set, the
 * click also publishes the updated data in an AsyncLike_Send event. Timestamps are shown as
 * relative ages in Chinese.
 */
using System;
using System.Threading.Tasks;
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class CommentsItemInfo : uFrameComponent
    {
        /// <summary>
        /// Set by OnComments. The like handler reads and updates its isLike and LikeNums.
        /// </summary>
        public CommentData ComData;

        private LoveService loveService;

        private GameObject obj;

        /// <summary>
        /// When true, each like change is also broadcast through UpdatePlaceCommnet.
        /// </summary>
        private bool isAsync;

        private Text user;

        private Text talk;

        private Text time;

        private Image icon;

        private Text likeNums;

        private Image likeIcon;

        /// <summary>
        /// Must run before OnComments, which writes to the components found here. Each named child
        /// must exist under obj, otherwise Find returns null and the GetComponent call throws.
        /// </summary>
        public void InitUI(int index, GameObject obj)
        {
            loveService = uFrameKernel.Container.Resolve<LoveService>();
            this.obj = obj;

            user = obj.transform.Find("User").GetComponent<Text>();
            talk = obj.transform.Find("Talk").GetComponent<Text>();
            time = obj.transform.Find("Time").GetComponent<Text>();
            icon = obj.transform.Find("Icon").GetComponent<Image>();
            likeNums = obj.transform.Find("LikeNums").GetComponent<Text>();
            likeIcon = obj.transform.Find("NoLike").GetComponent<Image>();

            // Each call adds another subscription to the same icon, so this should run once per
            // row.
            EventTriggerListener.Get(likeIcon.gameObject).OnClick += OnCommentsLikeClick;
            return;
        }


        /// <summary>
        /// Text fields are set at once. The like sprite is applied only after the awaited texture
        /// load, and as an async void method it returns before that finishes.
        /// </summary>
        public async void OnComments(CommentData comment, bool isAsync = false)
        {
            ComData = comment;
            this.isAsync = isAsync;
            // The like handler parses this name back as the comment id, so it must stay an integer
            // string.
            obj.name = comment.Id.ToString();
            user.text = comment.Name;
            talk.text = comment.Content;
            SetTimeText(time, Convert.ToDateTime(comment.DateTime));
            // ShowIcon is not awaited; the avatar appears whenever its download completes.
            ShowIcon(icon, comment.Image);

            likeNums.text = comment.LikeNums.ToString();
            var path = comment.isLike ? "SmallLike" : "SmallNoLike";
            var tex = await ResourceService.Instance.LoadTexture2DAsync(path);
            UnityUtils.ChangeImageSprite(likeIcon, tex);
        }


        /// <summary>
        /// Wraps the data in an AsyncLike_Send and publishes it through
        /// MessageBrokerExtensions.Singer to any listener for that event type.
        /// </summary>
        public void UpdatePlaceCommnet(CommentData data)
        {

            AsyncLike_Send sendEvent = new AsyncLike_Send();
            sendEvent.PlaceCommentData = data;
            MessageBrokerExtensions.Singer.PublishEvent(sendEvent);

        }

        /// <summary>
        /// Does nothing unless the user is logged in. The clicked icon's parent is treated as the
        /// row: its LikeNums and NoLike children are looked up again, and its name is parsed as the
        /// comment id. int.Parse throws if that name is not numeric.
        /// </summary>
        private async void OnCommentsLikeClick(GameObject obj)
        {
            if (UserService.Instance.IsLogin())
            {
                var likeNums = obj.transform.parent.Find("LikeNums").GetComponent<Text>();
                var likeIcon = obj.transform.parent.Find("NoLike").GetComponent<Image>();

                // SetLove returns the like state after the server call. The count changes only
                // when that state differs from the cached one: for example, wasLike false and
                // isLike true turns 12 into 13, while a repeated true result leaves 12.
                var isLike = await loveService.SetLove(LoveType.PlaceComment, int.Parse(obj.transform.parent.name));

                var wasLike = ComData.isLike;
                ComData.isLike = isLike;
                var path = isLike ? "SmallLike" : "SmallNoLike";
                if (isLike != wasLike)
                {
                    if (ComData.isLike)
                    {
                        ComData.LikeNums += 1;
                    }
                    else
                    {
                        ComData.LikeNums -= 1;
                    }
                }
                likeNums.text = ComData.LikeNums.ToString();
                var tex2d = await ResourceService.Instance.LoadTexture2DAsync(path);
                UnityUtils.ChangeImageSprite(likeIcon, tex2d);

                // Only rows filled with isAsync true broadcast the change.
                if (isAsync)
                {
                    UpdatePlaceCommnet(ComData);
                }
            }
        }


        /// <summary>
        /// 请求服务器点赞数
        /// </summary>
        /// <returns></returns>
        private async Task<int> GetCommentLikeNums(int id)
        {
            int i = await loveService.GetLoveNums(LoveType.PlaceComment, id);
            return i;
        }

        /// <summary>
        /// 请求是否点赞
        /// </summary>
        /// <returns></returns>
        private async Task<bool> GetIsLike(int id)
        {
            bool b = await loveService.GetLove(LoveType.PlaceComment, id);
            return b;
        }

        /// <summary>
        /// A null address leaves the image untouched. A download that yields null also leaves the
        /// previous sprite in place.
        /// </summary>
        private static async void ShowIcon(Image image, string Image)
        {
            if (Image == null)
            {
                return;
            }

            var tex = await AssetCacheService.Instance.LoadTexture2DFromServer(Image);

            if (tex != null)
            {
                UnityUtils.ChangeImageSprite(image, tex);
            }
        }

        /// <summary>
        /// Chooses the first bracket the elapsed time falls into and floors the count. The brackets
        /// are: under a minute shows a just-now label, then minutes, hours under a day, days under
        /// 7, weeks under 30 days, months under 180 days, a fixed half-year label under 365 days,
        /// and years after that. For example, 150 minutes gives 2 hours, 10 days gives
        /// floor(10/7)=1 week, and 45 days gives floor(45/30)=1 month.
        /// </summary>
        private void SetTimeText(Text text, DateTime time)
        {
            // Measured against local DateTime.Now. A time in the future gives a negative span,
            // which falls into the just-now bracket.
            var betw = DateTime.Now - time;
            if (betw.TotalMinutes < 1)
            {
                text.text = "刚刚";
                return;
            }
            if (betw.TotalMinutes < 60)
            {
                text.text = string.Format("{0}分钟前", Mathf.Floor((float)betw.TotalMinutes));
                return;
            }
            if (betw.TotalMinutes < 60 * 24)
            {
                text.text = string.Format("{0}小时前", Mathf.Floor((float)betw.TotalHours));
                return;
            }
            if (betw.TotalDays < 7)
            {
                text.text = string.Format("{0}天前", Mathf.Floor((float)betw.TotalDays));
                return;
            }
            if (betw.TotalDays < 30)
            {
                text.text = string.Format("{0}周前", Mathf.Floor((float)betw.TotalDays / 7));
                return;
            }
            if (betw.TotalDays < 180)
            {
                text.text = string.Format("{0}月前", Mathf.Floor((float)betw.TotalDays / 30));
                return;
            }
            if (betw.TotalDays < 365)
            {
                text.text = string.Format("半年前");
                return;
            }
            text.text = string.Format("{0}年前", Mathf.Floor((float)betw.TotalDays / 365));

        }
    }
}
