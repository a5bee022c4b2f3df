/*
 * Reads and posts comments through the injected RestService. Place comments go to /place/
 * endpoints with a place_id parameter, and every other comment type goes to /communal/ endpoints
 * keyed by comment_type and type_id. Each method builds its parameters and picks its path from the
 * same Place-or-not test, so the two choices must be changed together. SetComment also stamps the
 * new comment with the current user's head image, taken from UserInfoService.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using BestHTTP;
using FensaBex.Common;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;

namespace TaldeTec
{
    public class CommentService : SystemService
    {
        [Inject]
        public RestService RestService
        {
            get;
            set;
        }
        
        [Inject]
        public UserInfoService UserInfoService { get; set; }

        /// <summary>
        /// Set by Setup so callers outside the container can reach this service; it is null until
        /// Setup has run.
        /// </summary>
        public static CommentService Instance { get; set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }
        /// <summary>
        /// 分页获取评论信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="typeId"></param>
        /// <param name="page"></param>
        /// <param name="nums"></param>
        /// <returns></returns>
        public async Task<List<CommentDto>> GetCommentsPage(CommentType type, int typeId, int page, int nums)
        {
            var param = new Dictionary<string, string>();
            // Place comments are keyed only by place_id, while other types send their numeric
            // comment type and target id; both branches pass page and limit unchanged, e.g. page 2
            // and nums 10 send page "2" and limit "10".
            if (type != CommentType.Place)
            {
                param.Add("comment_type", ((int) type).ToString());
                param.Add("type_id", typeId.ToString());
                param.Add("page", page.ToString());
                param.Add("limit", nums.ToString());
            }
            else
            {
                param.Add("place_id", typeId.ToString());
                param.Add("page", page.ToString());
                param.Add("limit", nums.ToString());
            }
            
            string methodPath = null;
            switch (type)
            {
                case CommentType.Place:
                    methodPath = "/place/get-comments-page";
                    break;
                default:
                    methodPath = "/communal/get-comments-page";
                    break;
            }

            if (methodPath == null)
            {
                return null;
            }

            var result = await RestService.HttpGet<List<CommentDto>>( methodPath, param);
            // Only the data part of the result is returned; the rest of the response is dropped.
            return result.data;
        }
        /// <summary>
        /// 获取评论信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="typeId"></param>
        /// <returns></returns>
        public async Task<List<CommentDto>> GetComments(CommentType type, int typeId)
        {
            var param = new Dictionary<string, string>();
            // Uses the same keying as the paged call, without page and limit, against the list
            // endpoints.
            if (type != CommentType.Place)
            {
                param.Add("comment_type", ((int) type).ToString());
                param.Add("type_id", typeId.ToString());
            }
            else
            {
                param.Add("place_id", typeId.ToString());
            }
            
            string methodPath = null;
            switch (type)
            {
                case CommentType.Place:
                    methodPath = "/place/get-comments";
                    break;
                default:
                    methodPath = "/communal/get-comments-list";
                    break;
            }

            var result =  await RestService.HttpGet<List<CommentDto>>( methodPath, param);
            return result.data;
        }
        /// <summary>
        /// 发表评论信息
        /// </summary>
        /// <param name="commentDto"></param>
        /// <returns></returns>
        public async Task<CommentDto> SetComment(CommentDto commentDto)
        {
            object param;
            // Place comments are posted with the DTO's place_id and other types with its typeId;
            // these are separate DTO fields, so the caller must fill the one that matches
            // CommentType.
            if (commentDto.CommentType != CommentType.Place)
            {
                param = new { comment_type = (int) commentDto.CommentType, type_id = commentDto.typeId, content = commentDto.content };
            }
            else
            {
                param = new { place_id = commentDto.place_id, content = commentDto.content };
            }

            string methodPath;
            switch (commentDto.CommentType)
            {
                case CommentType.Place:
                    methodPath = "/place/set-comment";
                    break;
                default:
                    methodPath = "/communal/set-comment";
                    break;
            }

            var res =  await RestService.HttpPost<CommentDto>(methodPath, param);
            // A response without data yields null, so callers must check the result before using
            // the comment.
            if (res.data == null)
            {
                return null;
            }

            // The returned comment gets the current user's head image name so the caller can show
            // it with its author's icon; UserInfoService.mUserInfo must be set before this call,
            // because its headimg is read here.
            res.data.icon_name = UserInfoService.mUserInfo.headimg;
            return res.data;
        }
        /// <summary>
        /// 获取评论总数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="typeId"></param>
        /// <returns></returns>
        public async Task<int> GetCommentNums(CommentType type, int typeId)
        {
            var param = new Dictionary<string, string>();
            if (type != CommentType.Place)
            {
                param.Add("comment_type", ((int) type).ToString());
                param.Add("type_id", typeId.ToString());
            }
            else
            {
                param.Add("place_id", typeId.ToString());
            }
            
            string methodPath = null;
            switch (type)
            {
                case CommentType.Place:
                    methodPath = "/place/get-comment-nums";
                    break;
                default:
                    methodPath = "/communal/get-comment-num";
                    break;
            }

            var res = await RestService.HttpGet<IntDto>(methodPath, param);
            // Missing data counts as zero comments rather than an error.
            if (res.data == null)
            {
                return 0;
            }
            return res.data.result;
        }
    }
}
