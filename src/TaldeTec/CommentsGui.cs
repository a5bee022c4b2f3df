/*
 * Hosts a comment panel for one target, chosen by three open arguments: a comment type, a like
 * type passed as an int, and a target id. Init builds the header, then OnInitDataStart builds the
 * panel, fills it through SetData and only afterwards runs the base start. The panel's callbacks
 * turn new comments and likes into events, so other screens can update their counts and like
 * states.
 */
using System;
using System.Threading.Tasks;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;

namespace TaldeTec
{
    public class CommentsGui : BaseGui
    {
        private PublicCommentPanel commentView;

        public override void Init()
        {
            base.Init();
            var _gameObjectRef = GetComponent<GameObjectRef>();
            CreateHeader(_gameObjectRef);
        }
        async void CreateHeader(GameObjectRef refs)
        {
            var head =await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            head.Init(this, "评论", GuiHeader.BackType.Normal);
        }
        public override async void OnInitDataStart()
        {
            // args must hold, in order, a CommentType, an int-castable like type and an int id.
            // Awaiting the build keeps the base start from running before SetData.
            await CreateView((CommentType)args[0], (int)args[1], (int)args[2]);
            base.OnInitDataStart();
        }
        async Task CreateView(CommentType commentType, int poinstateType, int typeId)
        {
            // The panel and its callbacks are built only on the first call, so the callbacks keep
            // that first call's type and id values even if the screen is reopened with other
            // arguments.
            if (commentView == null)
            {
                var viewParent = GetComponent<GameObjectRef>()["CommentView"].transform.rectTransform();
                commentView = await GuiManager.Instance.CreateUIGameObject<PublicCommentPanel>(viewParent);
                commentView.SetRect(viewParent);
                commentView.AddNewCommentCallback = () =>
                {
                    if (commentType == CommentType.Route)
                    {
                        Publish(new RefreshThemeCommentEvent());
                    }
                    else if (commentType == CommentType.Place)
                    {
                        Publish(new AddPlaceInfoCommentNumEvent());
                        Publish(new AddRecommendPlaceCommentNumEvent() { PlaceId = typeId });
                        Publish(new AddCommentNumInAllPlaceListEvent() { PlaceId = typeId });
                    }
                };
                commentView.SetCommentTypePanelLikeCallback = () =>
                {
                    LoveType type = (LoveType)poinstateType;
                    // Place refresh events go out only when both the comment type and the like
                    // type are Place.
                    if (commentType == CommentType.Place && type == LoveType.Place)
                    {
                        Publish(new RefreshSelfGuideTourPlacesEvent() { PlaceId = typeId });
                        Publish(new RefreshPlaceInfoLoveEvent());
                        Publish(new RefreshSinglePlaceLoveEvent());
                    }
                };
                commentView.SetCommentItemLikeCallback = (type, commentId) =>
                {
                    if (type == LoveType.PlaceComment)
                    {
                        Publish(new RefreshPlaceCommentLoveEvent() { CommentId = commentId });
                    }
                };
            }

            // Both listed types hide the position and comment buttons. Any other comment type
            // leaves those flags as they were.
            if (commentType == CommentType.Place)
            {
                commentView.HasPosBtn = false;
                commentView.HasCommentBtn = false;
            }
            else if (commentType == CommentType.Route)
            {
                commentView.HasPosBtn = false;
                commentView.HasCommentBtn = false;
            }
            commentView.SetData((int)commentType, poinstateType, typeId);
        }

        public override void Close()
        {
            base.Close();
            // Null-conditional because Close can run before OnInitDataStart has created the panel.
            commentView?.Close();
        }
    }
}
