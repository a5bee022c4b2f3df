/*
 * Displays one place's details (info, likes, comments, figure cards, phone options and an audio
 * guide) along with a text field for posting comments. SetArgs receives the arguments,
 * OnInitDataStart loads data through PlaceInfoController and PlaceService, and Close clears the
 * load flag so the next open loads again. Events published by the comment screen update this
 * screen's comment likes, comment count and place like state. Before
 * PlaceInfoController.AddComment sends a typed comment, it is checked for being empty, for length
 * and for filtered words.
 */
using System.Threading.Tasks;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace TaldeTec
{
    public class PlaceInfoGui : BaseGui
    {
        public PlaceInfoView View;
        private int _lastPlaceId;

        private GuiHeader _header;
        private bool _isShowPhoneView;
        private InputField _input;
        private PlaceInfoController _placeInfoController;
        private PlaceService PlaceService;
        private PlaceExploreDto placeExplore;
        private RectTransform conteTransform;

        /// <summary>
        /// Rich-text wrapper that colors the phone number.
        /// </summary>
        private const string PhoneStr = "<color=#1287FF>{0}</color>";

        //评论增加敏感词过滤
        private const string IncludeSensitiveWordsTip = "评论不能包含敏感词汇";
        private const string NullCommentTip = "发送内容不能为空";

        private const string CommentNumLimitStr = "评论字数最多{0}个字";
        /// <summary>
        /// Maximum characters: 100 pass, 101 are rejected.
        /// </summary>
        private const int CommentNumLimit = 100;

        /// <summary>
        /// Set on the first OnInitDataStart after an open and cleared in Close, so reappearing
        /// without a close skips the reload.
        /// </summary>
        private bool isLoad;

        /// <summary>
        /// Async void: everything after the header await, including the button handlers and event
        /// subscriptions, is attached only once the header exists. Init therefore returns before
        /// they are in place.
        /// </summary>
        public override async void Init()
        {
            base.Init();
            this.PlaceService = uFrameKernel.Container.Resolve<PlaceService>();

            _placeInfoController = uFrameKernel.Container.Resolve<PlaceInfoController>();

            this.View.ViewModelObject = _placeInfoController.Create("PlaceInfo");

            var refs = gameObject.GetComponent<GameObjectRef>();
            this._header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            this._header.Init(this, "", GuiHeader.BackType.Normal);
            this._header.IsTransparentBackground = true;
            this._input = refs["InputField"].GetComponent<InputField>();
            this.conteTransform = refs["Content"].GetComponent<RectTransform>();

            _input.onEndEdit.AddListener(OnEditEnd);

            refs["ScrollView"].GetComponent<ScrollRect>().onValueChanged.AddListener(pos =>
            {
                // The vertical normalized position is 1 at the top. Within the top 13 percent the
                // header stays transparent and untitled; below that it shows the place name.
                if (pos.y > 0.87)
                {
                    _header.IsTransparentBackground = true;
                    _header.SetTitle("");
                }
                else
                {
                    _header.IsTransparentBackground = false;
                    _header.SetTitle(View.PlaceInfo.PlaceName);
                }
            });
            EventTriggerListener.Get(refs["LikeBtn"]).OnClick += o =>
            {
                View.ExecuteAddLove();
            };
            EventTriggerListener.Get(refs["CommentBtn"]).OnClick += o =>
            {
                // Data type 1 opens the comments as a public place. Any other value opens them as
                // a regular place.
                if (View.PlaceInfo.PlaceDataType == 1)
                {
                    GuiManager.Instance.Open<CommentsGui>(CommentType.PublicPlace, LoveType.PublicPlace, View.PlaceInfo.PlaceId);
                }
                else
                {
                    GuiManager.Instance.Open<CommentsGui>(CommentType.Place, LoveType.Place, View.PlaceInfo.PlaceId);
                }

            };
            EventTriggerListener.Get(refs["PhoneBtn"]).OnClick += o =>
            {
                // Toggles the phone panel only when a phone number exists. The panel is shown and
                // hidden by its scale, not by activation.
                if (!string.IsNullOrEmpty(View.PlaceInfo.Phone))
                {
                    _isShowPhoneView = !_isShowPhoneView;
                    refs["Phone"].GetComponent<Text>().text = string.Format(PhoneStr, View.PlaceInfo.Phone);
                    refs["PhoneView"].transform.localScale = _isShowPhoneView ? Vector3.one : Vector3.zero;
                }
            };
            EventTriggerListener.Get(refs["CallBtn"]).OnClick += o =>
            {
                _isShowPhoneView = false;
                // The tel: scheme asks the platform to dial the number.
                Application.OpenURL("tel:" + View.PlaceInfo.Phone);
                refs["PhoneView"].transform.localScale = Vector3.zero;
            };
            EventTriggerListener.Get(refs["CancleBtn"]).OnClick += o =>
            {
                _isShowPhoneView = false;
                refs["PhoneView"].transform.localScale = Vector3.zero;
            };

            this.OnEvent<RefreshPlaceCommentLoveEvent>().Subscribe(p =>
            {
                // Toggles the like state of the first comment with a matching id: a comment with 5
                // likes goes to 6 when liked, and the count never drops below 0. Each subscription
                // is disposed together with this screen.
                for (var i = 0; i < View.PlaceInfo.Comments.Count; i++)
                {
                    if (View.PlaceInfo.Comments[i].CommentId == p.CommentId)
                    {
                        var isLove = View.PlaceInfo.Comments[i].IsLove;
                        isLove = !isLove;

                        var num = View.PlaceInfo.Comments[i].LikeNum;
                        num += isLove ? 1 : -1;
                        num = num < 0 ? 0 : num;

                        View.PlaceInfo.Comments[i].LikeNum = num;
                        View.PlaceInfo.Comments[i].IsLove = isLove;
                        View.IsRefreshCommentChanged(true);
                        break;
                    }
                }
            }).DisposeWith(this);
            this.OnEvent<RefreshPlaceInfoCommentEvent>().Subscribe(p =>
            {
                RefreshComments();
            }).DisposeWith(this);

            this.OnEvent<AddPlaceInfoCommentNumEvent>().Subscribe(p =>
            {
                _placeInfoController.AddCommentNum(this.View.PlaceInfo);
            }).DisposeWith(this);

            this.OnEvent<RefreshPlaceInfoLoveEvent>().Subscribe(async p =>
            {
                await _placeInfoController.RefreshLoveAsync(this.View.PlaceInfo);
            }).DisposeWith(this);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] is the data type and args[1] is the place id, both boxed ints.
            View.PlaceInfo.PlaceDataType = (int)args[0];
            View.PlaceInfo.PlaceId = (int)args[1];

            // Restores the default layout on every call, so an earlier note-style place does not
            // leave it changed.
            View.HotGo.SetActive(true);
            View.CommentViewGo.SetActive(true);
            View.NoteViewGo.SetActive(false);
            View.RalnotixLocationGo.SetActive(false);
            View.DistanceText.gameObject.SetActive(false);



            if (View.PlaceInfo.PlaceDataType==1)
            {
                // For a type-1 place, a non-null third argument is stored as JsonName and switches
                // the screen to the note layout with location and distance.
                if (args.Length > 2 && args[2]!=null)
                {
                    View.PlaceInfo.JsonName = args[2].ToString();
                    View.HotGo.SetActive(false);
                    View.CommentViewGo.SetActive(false);
                    View.RalnotixLocationGo.SetActive(true);

                    View.NoteViewGo.gameObject.SetActive(true);
                    View.DistanceText.gameObject.SetActive(true);
                }
                if (args.Length > 3 && args[3] != null)
                {
                    // The fourth argument is a distance in meters. Negative values show as 0.
                    float val = float.Parse(args[3].ToString());
                    View.DistanceText.text = string.Format("<color=#458D8C>{0}</color>米",val<0?0:val);
                }

            }
        }

        public override async void OnInitDataStart()
        {
            if (isLoad)
            {
                base.OnInitDataStart();
                return;
            }
            isLoad = true;
            // Full place data is fetched again only for a new place id. The comment count and like
            // state are refreshed on every load.
            if (View.PlaceInfo.PlaceId != _lastPlaceId)
            {
                await _placeInfoController.RefreshDataAsync(View.PlaceInfo);
            }
            await _placeInfoController.RefreshCommentSumAsync(View.PlaceInfo);
            await _placeInfoController.RefreshLoveAsync(View.PlaceInfo);

            // Comments load as an init task. Cards need placeExplore, so they start only after it
            // is fetched.
            AddInitTask(RefreshComments());

            placeExplore = await this.PlaceService.GetPlaceExploreByPlaceId(View.PlaceInfo.PlaceId);
            AddInitTask(RefreshCard());

            // Recorded after loading, so reopening the same place skips the full fetch.
            _lastPlaceId = View.PlaceInfo.PlaceId;
            if (placeExplore != null)
            {
                // Audio is set only when the place has an exploration record.
                View.SetAudio(placeExplore.explore_id);
            }

            base.OnInitDataStart();
        }


        private async Task RefreshComments()
        {
            var comment = View.PlaceInfo;
            ModelCollection<PublicCommentItemViewModel> items = await _placeInfoController.GetCommentsAsync(View.PlaceInfo);
            comment.Comments = items;
            View.IsRefreshCommentChanged(true);
        }

        private async Task RefreshCard()
        {
            var comment = View.PlaceInfo;
            ModelCollection<ExploreFigureItemViewModel> items = await _placeInfoController.GetCardVms(View.PlaceInfo,placeExplore);
            comment.Cards = items;
            View.IsRefreshCardChanged(true);
        }



        public override void OnDisappearStart()
        {
            base.OnDisappearStart();

            // The header is created asynchronously in Init, so it may not exist yet.
            if (_header == null || View == null)
            {
                return;
            }
            _header.IsTransparentBackground = true;
            _header.SetTitle("");
            View.ViewContent.anchoredPosition = Vector2.zero;
        }

        public override void Close()
        {
            base.Close();
            // Clearing the flag makes the next open run the full load path again.
            isLoad = false;
            conteTransform.anchoredPosition = Vector2.zero;
        }

        private void OnEditEnd(string arg)
        {
            // When a touch keyboard is present, edits not finished with its Done, such as cancel
            // or losing focus, are discarded.
            if (_input.touchScreenKeyboard != null && _input.touchScreenKeyboard.status != TouchScreenKeyboard.Status.Done)
            {
                _input.text = "";
                return;
            }

            if (string.IsNullOrEmpty(arg))
            {
                TipManager.Instance.Toast(NullCommentTip);
                return;
            }
            if (arg.Length > CommentNumLimit)
            {
                TipManager.Instance.Toast(string.Format(CommentNumLimitStr, CommentNumLimit));
                return;
            }
            // Any change made by the filter rejects the whole comment instead of sending a masked
            // version. Rejected input stays in the field so the user can edit it.
            string result = FilterHelp.Instance.FilterWord(arg);
            if (!result.Equals(arg))
            {
                TipManager.Instance.Toast(IncludeSensitiveWordsTip);
                return;
            }
            _placeInfoController.AddComment(View.PlaceInfo, result, () =>
            {
                // Only a type-1 place with a third argument opens the comment screen after
                // posting. Every place publishes the count events so that list screens update.
                if (View.PlaceInfo.PlaceDataType == 1 && args.Length > 2 && args[2] != null)
                {
                    GuiManager.Instance.Open<CommentsGui>(CommentType.PublicPlace, LoveType.PublicPlace, View.PlaceInfo.PlaceId);
                }
                Publish(new AddRecommendPlaceCommentNumEvent() { PlaceId = View.PlaceInfo.PlaceId });
                Publish(new AddCommentNumInAllPlaceListEvent() { PlaceId = View.PlaceInfo.PlaceId });
            });

            _input.text = "";
        }
    }
}
