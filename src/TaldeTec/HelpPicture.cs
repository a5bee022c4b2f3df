using System.Threading.Tasks;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// One carousel frame that loads its image by key.
    /// </summary>
    public class HelpPicture : MonoBehaviour
    {
        public Image Picture;
        public float Distance;
        public bool SetLast;

        public void Update()
        {
        }

        public async Task SetPicture(string str)
        {
            // The image changes only after the load finishes, so the frame keeps its old image
            // until then.
            Texture2D texture = await AssetCacheService.Instance.LoadTexture2DFromServer(str);
            Picture.ChangeImageSprite(texture);
        }
    }
}
