/*
 * One carousel frame. SetPicture loads a texture for the given string through the asset cache and
 * sets it on Picture, so callers that await it place or show the frame after its image is set.
 */
using FensaBex.Common;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ThemePicture : MonoBehaviour
    {
        public Image Picture;
        public float Distance;
        public bool SetLast;
        public void Update()
        {
            if (!SetLast)
            {
                var positionX = Mathf.Abs(transform.position.x);
                if (positionX <= Distance)
                {

                }
            }
        }

        public async Task SetPicture(string str) 
        {
            Texture2D texture2d = await AssetCacheService.Instance.LoadTexture2DFromServer(str);
            UnityUtils.ChangeImageSprite(Picture, texture2d);
        }
    }
}
