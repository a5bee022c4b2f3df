// Stand-in for Unity's Anima2D package (2D skinned sprite meshes), written from the game's calls:
// a sprite mesh renderer with a tint colour.
using UnityEngine;

namespace Anima2D
{
    public class SpriteMeshInstance : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }
}
