/*
 * Hosts a paged comment list with an input field, a like button and two optional buttons, backed
 * by a PublicComment view model from PublicCommentController. SetData writes the target ids,
 * resets the PageTableView and loads the first page. Later pages load through table.LoadData,
 * which calls controller.RefreshComment with the table's current page and page size and then
 * extends the table to the new item count. Submitted text is checked and posted through
 * controller.AddComment, after which the table reloads and AddNewCommentCallback fires. Outside
 * code reacts to clicks and likes through the public Action fields.
 */
using System;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using UnityEngine.EventSystems;
using uFrame.MVVM;

namespace TaldeTec {
    public class PublicCommentPanel : uFrameComponent {

        #region Properties

        /// <summary>
        /// Write-only. It shows or hides the button by scale, so the button's GameObject stays
        /// active.
        /// </summary>
        public bool HasPosBtn {
            set { posBtnGo.transform.localScale = (value ? Vector3.one : Vector3.zero); }
        }

        public bool HasCommentBtn {
            set { commentBtnGo.transform.localScale = (value ? Vector3.one : Vector3.zero); }
        }

        #endregion

        #region Variables

        private const string IncludeSensitiveWordsTip = "评论不能包含敏感词汇";
        private const string NullCommentTip = "发送内容不能为空";
        private const string CommentNumLimitStr = "评论字数最多{0}个字";

        public PublicCommentView View;

        [SerializeField]
        private PageTableView table;

        public int CommentNumLimit = 100;

        public Action CommentBtnCallback;
        public Action PosBtnCallback;
        /// <summary>
        /// Copied into each comment cell when the cell is set, so it must be assigned before cells
        /// appear; a later assignment reaches only cells set afterward.
        /// </summary>
        public Action<LoveType, int> SetCommentItemLikeCallback;
        public Action SetCommentTypePanelLikeCallback;
        public Action AddNewCommentCallback;

        private LoadMore loadMore;
        private GameObject posBtnGo;
        private GameObject commentBtnGo;
        private InputField input;
        private PublicCommentController controller;

        #endregion

        #region UnityMethods

        /// <summary>
        /// View must be assigned in the inspector. The view model is created here so that it exists
        /// before any SetData call.
        /// </summary>
        private void Awake() {
            controller = uFrameKernel.Container.Resolve<PublicCommentController>();
            View.ViewModelObject = controller.Create("PublicComment");
            var refs = GetComponent<GameObjectRef>();
            posBtnGo = refs["PosBtn"];
            commentBtnGo = refs["CommentBtn"];
            input = refs["InputField"].GetComponent<InputField>();
            input.onEndEdit.AddListener(OnEndEdit);
            InitTableView();
            InitEvent(refs);
        }

        #endregion

        #region PublicMethods

        public void SetRect(RectTransform rect) {
            transform.SetParent(rect, false);
        }

        /// <summary>
        /// 打开面板，及刷新评论
        /// </summary>
        public void SetData(int commentType, int pointStateType, int typeId) {
            View.PublicComment.TypeId = typeId;
            View.PublicComment.CommentType = commentType;
            View.PublicComment.PointStateType = pointStateType;
            // The three ids are written before RefreshData and RefreshComment so both calls use
            // the new target. ResetData runs before CurPage is read for the first fetch.
            controller.RefreshData();
            table.ResetData();
            controller.RefreshComment(table.CurPage, table.MaxLoadDataNum, () => { table.Load(View.PublicComment.CommentItems.Count); });
        }

        private void InitTableView() {
            // Each page requests at most 10 comments.
            table.MaxLoadDataNum = 10;
            table.IrregularTableView.SetCellCallback = (o, i) => {
                var item = (PublicCommentItem) o;
                item.SetViewModel(View.PublicComment.CommentItems[i]);
                item.SetLikeCallback = SetCommentItemLikeCallback;
            };
            // Called by the table when it wants more rows. AddNewData receives the total item
            // count once the fetch has finished.
            table.LoadData = () => {
                controller.RefreshComment(table.CurPage, table.MaxLoadDataNum, () => { table.AddNewData(View.PublicComment.CommentItems.Count); });
            };
        }

        private void InitEvent(GameObjectRef refs) {
            EventTriggerListener.Get(refs["LikeBtn"]).OnClick += o => {
                AudioManager.Instance.PlayAudio("click");
                controller.SetLove(View.PublicComment.TypeId, SetCommentTypePanelLikeCallback);
            };

            EventTriggerListener.Get(commentBtnGo).OnClick += o => {
                AudioManager.Instance.PlayAudio("click");
                CommentBtnCallback?.Invoke();
            };
            EventTriggerListener.Get(posBtnGo).OnClick += o => {
                AudioManager.Instance.PlayAudio("click");
                PosBtnCallback?.Invoke();
            };
        }

        public void Close() {
            // Clearing the items together with ResetData leaves the view model and the table in
            // step for the next SetData.
            View.PublicComment.CommentItems.Clear();
            table.ResetData();
        }

        /// <summary>
        /// With an on-screen keyboard, submits only when it finished with Done; any other end of
        /// editing, such as tapping away, discards the text.
        /// </summary>
        private void OnEndEdit(string arg) {
            if (input.touchScreenKeyboard != null && input.touchScreenKeyboard.status != TouchScreenKeyboard.Status.Done) {
                input.text = "";
                return;
            }

            // The checks run in order: empty text, then length, then sensitive words. Text longer
            // than 100 characters is rejected with the limit toast and left in the input for
            // editing.
            if (string.IsNullOrEmpty(arg)) {
                TipManager.Instance.Toast(NullCommentTip);
                return;
            }

            if (arg.Length > 100) {
                TipManager.Instance.Toast(string.Format(CommentNumLimitStr, CommentNumLimit));
                return;
            }

            // If FilterWord returns something different from the input, some word was replaced;
            // the text is then rejected and cleared.
            if (!FilterHelp.Instance.FilterWord(arg).Equals(arg)) {
                TipManager.Instance.Toast(IncludeSensitiveWordsTip);
                input.text = "";
                return;
            }

            var commentItem = MVVMKernelExtensions.CreateViewModel<PublicCommentItemViewModel>();
            commentItem.Content = arg;
            controller.AddComment(commentItem, () => {
                table.Load(View.PublicComment.CommentItems.Count);
                AddNewCommentCallback?.Invoke();
            });
            // Cleared right after the request is started, not in its callback.
            input.text = "";
        }

        #endregion
    }
}
