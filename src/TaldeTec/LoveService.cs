/*
 * Sets, reads and counts likes through REST calls. Each method picks its endpoint the same way.
 * Place and PlaceComment have their own routes keyed by their own id. Every other LoveType goes to
 * a shared route that carries the enum's integer value plus the target id. A missing payload is
 * reported as false or 0, and GetLoveNumStr formats a count for display. Setup must run before
 * Instance is used.
 */
using FensaBex.Common;
using System;
using System.Threading.Tasks;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class LoveService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        public static LoveService Instance { get; set; }
        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        #region 点赞
        /// <summary>
        /// 点赞类型
        /// </summary>
        /// <param name="type">运动诱导=1,hiar诱导=2,最佳拍摄点=3,攻略=4,资讯=5,文聊=6,图聊=7,视频聊=8,照片打卡=9,视频打卡=10,路线=11,3d场景扫描=12,图片讲解=13,视频讲解=14,语音讲解=15,景区=16,路线评论=17,景区评论=18,最佳拍摄点评论=19,景区拍摄点评论=20</param>
        /// <param name="typeid">ID</param>
        /// <returns></returns>
        public async Task<bool> SetLove(LoveType type, int typeid)
        {
            string url;
            // Only these two types use place-specific routes. Any other type, such as the one
            // numbered 5, builds point_state_type=5&type_id=<typeid> on the shared route.
            if (type == LoveType.Place)
            {
                url = string.Format("/place/set-like?place_id={0}", typeid);
            }
            else if (type == LoveType.PlaceComment)
            {
                url = string.Format("/place/set-place-comment-like?place_comment_id={0}", typeid);
            }
            else
            {
                url = string.Format("/communal/set-like?point_state_type={0}&type_id={1}", (int)type, typeid);
            }
            // The returned boolean is the server's result field, not whether the request itself
            // succeeded. A response without a payload is reported as false.
            var data = await RestService.HttpPost<BoolDto>(url, null, false);
            if (data.data == null)
            {
                return false;
            }
            return data.data.result;
        }
        #endregion

        #region 读取
        /// <summary>
        /// 是否点赞
        /// </summary>
        /// <param name="type">运动诱导=1,hiar诱导=2,最佳拍摄点=3,攻略=4,资讯=5,文聊=6,图聊=7,视频聊=8,照片打卡=9,视频打卡=10,路线=11,3d场景扫描=12,图片讲解=13,视频讲解=14,语音讲解=15,景区=16,路线评论=17,景区评论=18,最佳拍摄点评论=19,景区拍摄点评论=20</param>
        /// <param name="typeid">ID</param>
        /// <returns></returns>
        public async Task<bool> GetLove(LoveType type, int typeid)
        {
            string url;
            if (type == LoveType.Place)
            {
                url = string.Format("/place/get-like?place_id={0}", typeid);
            }
            else if (type == LoveType.PlaceComment)
            {
                url = string.Format("/place/get-place-comment-like?place_comment_id={0}", typeid);
            }
            else
            {
                url = string.Format("/communal/get-like?point_state_type={0}&type_id={1}", (int)type, typeid);
            }
            // Chooses the endpoint the same way as SetLove, but sends a GET to the get-like
            // routes.
            var data = await RestService.HttpGet<BoolDto>(url, null, false);
            if (data.data == null)
            {
                return false;
            }
            return data.data.result;
        }
        /// <summary>
        /// 点赞数
        /// </summary>
        /// <param name="type">运动诱导=1,hiar诱导=2,最佳拍摄点=3,攻略=4,资讯=5,文聊=6,图聊=7,视频聊=8,照片打卡=9,视频打卡=10,路线=11,3d场景扫描=12,图片讲解=13,视频讲解=14,语音讲解=15,景区=16,路线评论=17,景区评论=18,最佳拍摄点评论=19,景区拍摄点评论=20</param>
        /// <param name="typeid">ID</param>
        /// <returns></returns>
        public async Task<int> GetLoveNums(LoveType type, int typeid)
        {
            string url;
            if (type == LoveType.Place)
            {
                url = string.Format("/place/get-like-nums?place_id={0}", typeid);
            }
            else if (type == LoveType.PlaceComment)
            {
                url = string.Format("/place/get-comment-like-nums?place_comment_id={0}", typeid);
            }
            else
            {
                url = string.Format("/communal/get-like-num?point_state_type={0}&type_id={1}", (int)type, typeid);
            }
            // A missing payload is reported as zero likes.
            var data = await RestService.HttpGet<IntDto>(url, null, false);
            if (data.data == null)
            {
                return 0;
            }
            return data.data.result;
        }
        #endregion

        /// <summary>
        /// 返回点赞数目
        /// </summary>
        /// <param name="likeNum"></param>
        /// <returns></returns>
        public static string GetLoveNumStr(int likeNum)
        {
            // Caps the display at three digits: 999 shows as "999", and 1000 or more shows as
            // "999+". Zero and negative values are shown as they are.
            if (likeNum <= 999)
            {
                return likeNum.ToString();
            }
            return "999+";
        }
    }
}
