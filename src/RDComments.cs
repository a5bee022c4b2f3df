/*
 * Shows a paged list of comments for one item, identified by a comment type and an id, and posts
 * new ones. InitData clears the cache and loads page one. RefreshComment fetches the next page
 * while the server total exceeds what has been paged. Every load re-renders all cached comments
 * through OnComments and resizes the panel in GetHeight. Posting runs through the message broker:
 * a send event triggers AddComment, which checks and saves the text and then publishes a receive
 * event (prepends the saved comment) and a count event (reloads the total). Every handler filters
 * by the current CommentType and lives only as long as this object, through AddTo.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame;
using uFrame.Kernel;
using System.Collections.Generic;
using System.Threading.Tasks;

public class RDComments : LayoutBaseItem
{
    /// <summary>
    /// Page numbers start at 1 and nums is the page size, so page 2 covers comments 21 through 40.
    /// </summary>
    private int page = 1;
    private int nums = 20;
    private int typeId;
    private CommentType commentType;
    private ItemList itemList;

    private int commentNums;
    private Text commentsNumsText;
    private List<CommentData> comments;

    /// <summary>
    /// Server-side total from UpdateCommentNums; RefreshComment compares it with the number of
    /// pages already loaded.
    /// </summary>
    private int maxNums;

    protected override void Start()
    {
        page = 1;
        commentsNumsText = transform.Find("CommentNums").GetComponent<Text>();
        itemList = transform.Find("ItemList").GetComponent<ItemList>();
        MessageBrokerExtensions.ReceiveEvent<RouteCommentEvent_Send>(MessageBrokerExtensions.Singer)
            .Subscribe(p =>
            {
                if (p.CommentType == commentType)
                {
                    AddComment(p.RouteId, p.Comment);
                }
            }).AddTo(this);

        // Inserts the comment at index 0 and re-renders every row, because each row's position and
        // data come from its index, and all indices have moved by one.
        MessageBrokerExtensions.ReceiveEvent<RouteCommentEvent_Revice>(MessageBrokerExtensions.Singer)
            .Subscribe(p =>
            {
                if (p.CommentType == commentType)
                {
                    if (itemList == null) return;
            
                    comments.Insert(0,p.PlaceCommentData);
                    for (int i = 0; i < comments.Count; i++)
                    {
                        itemList.Refresh<int>(i, i, OnComments);
                    }
                    GetHeight();

                }

            }).AddTo(this);

        MessageBrokerExtensions.ReceiveEvent<AsyncLike_Send>(MessageBrokerExtensions.Singer)
            .Subscribe(RefreshLike).AddTo(this);

        MessageBrokerExtensions.ReceiveEvent<UpdateNumsEvent_Send>(MessageBrokerExtensions.Singer).Subscribe(
            async x =>
            {
                if (x.CommentType == commentType)
                    await UpdateCommentNums();
            }).AddTo(this);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
    public void ResetData()
    {
        page = 1;
        itemList.Reset();
    }
    /// <summary>
    /// Async void: the caller cannot await it, so the list, the height and the total are filled in
    /// some time after the call returns. comments is replaced here, dropping earlier pages;
    /// ResetData resets only page and itemList.
    /// </summary>
    public async void InitData(RouteService routeservice, int id, CommentType type)
    {
        page = 1;
        comments = new List<CommentData>();
        typeId = id;
        commentType = type;
        await UpdateComment(page);
        GetHeight();
        await UpdateCommentNums();
    }

    /// <summary>
    /// Fetches the next page only when the total exceeds what the loaded pages can hold. With
    /// maxNums 45 and page 2, 45 &gt; 40, so page 3 is fetched. With maxNums 40 nothing happens.
    /// </summary>
    public async void RefreshComment()
    {
        await UpdateCommentNums();
        if (maxNums > (page) * nums)
        {
            page++;
            await UpdateComment(page);
            GetHeight();
        }


    }

    /// <summary>
    /// Finds the shown row whose bound comment id matches the liked comment and updates only that
    /// row. It stops at the first match and does nothing when no row matches.
    /// </summary>
    private void RefreshLike(AsyncLike_Send data)
    {
        if (itemList != null)
        {
            List<GameObject> itemLists = itemList.GetItemList();
            for (int i = 0; i < itemLists.Count; i++)
            {
                if (itemLists[i].transform.GetComponent<CommentsItemInfo>().ComData.Id == data.PlaceCommentData.Id)
                {
                    itemLists[i].transform.GetComponent<CommentsItemInfo>().OnComments(data.PlaceCommentData, false);
                    return;
                }
            }
        }

    }

    /// <summary>
    /// Height is a 125 header plus 221 for each loaded comment: 20 comments give 125 + 4420 = 4545.
    /// The 221 matches the row spacing in OnComments.
    /// </summary>
    private void GetHeight()
    {
        if (comments == null)
        {
            return;

        }
        transform.GetComponent<RectTransform>().sizeDelta = new Vector2(transform.GetComponent<RectTransform>().sizeDelta.x, 125 + comments.Count * 221);
    }

    private async Task<int> UpdateCommentNums()
    {
        maxNums = await CommentService.Instance.GetCommentNums(commentType, typeId);
        commentsNumsText.text = $"这里有{maxNums.ToString()}个便签";
        // Only the three travel types also broadcast the new total as a RefreshCommentSumEvent.
        if(commentType ==CommentType.TravelFood|| commentType == CommentType.TravelHotel ||commentType == CommentType.TravelNote)
        { 
            this.Publish(new RefreshCommentSumEvent(){CommentType =commentType,TypeId = typeId,Sum = maxNums});
        }
        return maxNums;
    }

    /// <summary>
    /// Maps each DTO to CommentData. Image and DateTime stay unset when the server value is empty
    /// or null. The new items are appended to the cache and every row is re-rendered from index 0,
    /// not just the new ones. A null response appends nothing but still re-renders. The parameter
    /// hides the page field.
    /// </summary>
    private async Task<List<CommentData>> UpdateComment(int page)
    {
        List<CommentDto> comentDtos = await CommentService.Instance.GetCommentsPage(commentType, typeId, page, nums);
        List<CommentData> commentDatas = new List<CommentData>();

        if (comentDtos != null)
        {

            for (int i = 0; i < comentDtos.Count; i++)
            {
                CommentData commentData = new CommentData();
                commentData.Id = comentDtos[i].id;
                commentData.Name = comentDtos[i].user_name;
                commentData.UserId = comentDtos[i].user_id;
                if (!string.IsNullOrEmpty(comentDtos[i].icon_name))
                {
                    commentData.Image = comentDtos[i].icon_name;

                }

                commentData.Content = comentDtos[i].content;
                if (comentDtos[i].created_at != null)
                {
                    commentData.DateTime = TimeCycle.SetTimeText((DateTime)comentDtos[i].created_at);
                }

                commentData.LikeNums = comentDtos[i].like_num;
                commentData.isLike = comentDtos[i].is_like;


                commentDatas.Add(commentData);
            }


        }

        comments.AddRange(commentDatas);
        for (int i = 0; i < comments.Count; i++)
        {
            itemList.Refresh<int>(i, i, OnComments);
        }



        return comments;
    }


    private async void AddComment(int placeId, string comment)
    {
        // Checks run in order: blank text, then the sensitive-word filter, then a 100-character
        // limit. Each failure shows a toast and sends nothing.
        if (!string.IsNullOrEmpty(comment.Trim()))
        {
            if (FilterHelp.Instance.OnValueChanged(comment))
            {
                TipManager.Instance.Toast("昵称不能包含敏感词汇");
                return;
            }
            if (comment.Length > 100)
            {
                TipManager.Instance.Toast("评论字数最多100个字");
                return;
            }
            CommentDto commentDto = new CommentDto()
            {
                CommentType = commentType,
                place_id = placeId,
                content = comment,
            };

            CommentDto dtos = await CommentService.Instance.SetComment(commentDto);
            // A null result from SetComment is shown to the user as a prompt to log in.
            if (dtos != null)
            {
                commentDto = dtos;
                CommentData commentData = new CommentData();
                commentData.Id = commentDto.id;
                commentData.Name = commentDto.user_name;
                commentData.UserId = commentDto.user_id;
                if (!string.IsNullOrEmpty(commentDto.icon_name))
                {
                    commentData.Image = commentDto.icon_name;
                }
            
                commentData.Content = commentDto.content;
                commentData.LikeNums = commentDto.like_num;
                commentData.isLike = commentDto.is_like;
                if (commentDto.created_at != null)
                {
                    commentData.DateTime = TimeCycle.SetTimeText((DateTime)commentDto.created_at);
                }


                // The comment is not inserted here; the receive-event handler prepends it for
                // every listening list of this type, and the count event reloads the total.
                MessageBrokerExtensions.PublishEvent(MessageBrokerExtensions.Singer,
                    new RouteCommentEvent_Revice()
                    {
                        PlaceCommentData = commentData,
                        CommentType = commentType,
                    });

                MessageBrokerExtensions.PublishEvent(MessageBrokerExtensions.Singer, new UpdateNumsEvent_Send(){CommentType = commentType});
                TipManager.Instance.Toast("发送成功");
            }

            else
            {
                TipManager.Instance.Toast("请先登录您的账号");
            }
        }
        else
        {
            TipManager.Instance.Toast("发送内容不能为空");
        }

    }

    /// <summary>
    /// Rows sit 221 units apart, going down from y = 200, so index 2 lands at 200 - 442 = -242.
    /// CommentsItemInfo is added and set up only the first time an object is bound.
    /// </summary>
    private void OnComments(int index, GameObject obj)
    {
        obj.transform.localPosition = new Vector3(-291, 200 + index * -221, 0);
        obj.gameObject.SetActive(true);
        CommentsItemInfo item = obj.GetComponent<CommentsItemInfo>();
        if (item == null)
        {
            item = obj.AddComponent<CommentsItemInfo>();
            item.InitUI(index, obj);
        }

        item.OnComments(comments[index]);
    }

}
