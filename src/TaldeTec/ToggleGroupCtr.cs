/*
 * Holds a Toggle array on a GameObject that must also carry a ToggleGroup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    [RequireComponent(typeof(ToggleGroup))]
    public class ToggleGroupCtr : MonoBehaviour
    {
        public Toggle[] groups;
    }
}
