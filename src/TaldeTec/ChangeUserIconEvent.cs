/*
 * Event payload that carries one Unity texture, textureIcon, and has no other data or behavior.
 */
using UnityEngine;

namespace TaldeTec
{
    public class ChangeUserIconEvent
    {
        public Texture2D textureIcon { get; set; }
    }
}
