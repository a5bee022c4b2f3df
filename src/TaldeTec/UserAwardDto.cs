/*
 * Serializable record of one award held by a user, using public fields rather than properties.
 * CreateTime is nullable, so a missing time stays null instead of becoming a default date.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    /*----------------------------------------获取用户奖品列表数据------------------------------------------*/
    [Serializable]
    public class UserAwardDto
    {
        public int AwardId;
        public int UserId;
        public string AwardName;
        public string IconName;
        public string AwardCode;
        public UserAwardDtoStatus Status;
        public DateTime? CreateTime;
    }
}
