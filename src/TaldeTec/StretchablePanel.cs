/*
 * Exposes a public RectTransform field for other code to use; the class has no behaviour of its
 * own.
 */
using UnityEngine;

namespace TaldeTec
{
    public class StretchablePanel : MonoBehaviour
    {
        public RectTransform Rect;
    }
}
