/*
 * Flags a child that SubContentSizeFitter resizes from its own children while isChange is true.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace FensaBex.Common
{
    [ExecuteInEditMode]
    public class SubContentSizeChange : MonoBehaviour
    {
        public bool isChange= true;
    }
}
