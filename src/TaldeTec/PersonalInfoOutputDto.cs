/*
 * Personal profile output: user id as a field, then icon, nickname, sex flag, nullable birthday,
 * signature, nickname-change flag and play level id.
 */
using System; using UnityEngine;

namespace TaldeTec {
    public class PersonalInfoOutputDto {
        public int UserId;
        public string IconName { get; set; }
        public string Nickname { get; set; }
        public bool Sex { get; set; }//true 男 false 女
        public DateTime? Birthday { get; set; }
        public string Signature { get; set; }
        public bool IsChangeNickname { get; set; }
        public int PlayLevelId { get; set; }
    }
}
