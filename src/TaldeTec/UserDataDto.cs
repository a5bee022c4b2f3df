/*
 * User profile data extending DtoInfo, with snake_case property names. UserDataDto holds one
 * UserLevel in play_level and an array of UserGold in golds. Both nested types only hold values
 * and have no logic.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    /*----------------------------------------用户数据------------------------------------------*/
    [Serializable]
    public class UserDataDto:DtoInfo
    {
        //当前用户id
        public int id{ set; get; }
        //头像路径
        public string headimg{ set; get; }
        //Personid
        public int person_id{ set; get; }
        //昵称
        public string nickname{ set; get; }
        //性别
        public int sex{ set; get; }
        //生日时间戳
        public string birthday{ set; get; }
        //个性签名
        public string signature{ set; get; }
        //是否显示修改昵称的那个提示位置
        public int is_change_nickname{ set; get; }
        //用户类别
        public int role{ set; get; }
        //用户星级徽章信息【数组】 
        public UserLevel play_level{ set; get; }
        //用户游戏金币数量
        public UserGold[] golds{ set; get; }
    }
    
    //用户星级徽章信息【数组】
    [Serializable]
    public class UserLevel
    {
        /// <summary>
        /// Nothing in UserLevel or UserGold checks or derives any value; each property is a plain
        /// get/set holder.
        /// </summary>
        public int level_id{ set; get; }
        public string level_name{ set; get; }
        public string level_icon{ set; get; }
        public string mine_level_icon{ set; get; }
        public bool result{ set; get; }
    }
    
    //用户金币信息
    [Serializable]
    public class UserGold
    {
        //金币id
        public int gold_id{ set; get; }
        //持有数量
        public int amount{ set; get; }
        //金币名称
        public string name{ set; get; }
        //图标
        public string image{ set; get; }
    }
}
