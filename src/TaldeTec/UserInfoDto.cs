/*
 * User profile record. It holds the avatar, sex and birthday, signature, nickname, a rename flag
 * and a role, with the flag and role stored as integers. It also has lists of the user's play
 * levels and gold entries.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class UserInfoDto
    {
        public int id { get; set; }
        public string headimg { get; set; }
        public int sex { get; set; }
        public string birthday { get; set; }
        public string signature { get; set; }
        public int is_change_nickname { get; set; }
        public int role { get; set; }
        public string nickname { get; set; }
        public List<UserPlayLevelDto> play_level { set; get; }
        public List<UserGoldDto> golds { set; get; }
    }
}
