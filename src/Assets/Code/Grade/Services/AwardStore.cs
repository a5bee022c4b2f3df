/*
 * Value struct holding an award's id, text fields and two Unity textures; copies share the texture
 * references.
 */
using UnityEngine;
namespace Assets.Code.Grade.Services
{
    public struct AwardStore
    {
        public int AwardId;
        public string AwardName;
        public string AwardGrade;
        public string AwardExplain;
        public Texture2D AwardImage;
        public Texture2D AwardDetailImage;
    }
}
