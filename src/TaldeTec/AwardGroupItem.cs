/*
 * Groups the OneAwardImage components assigned in the inspector.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class AwardGroupItem : MonoBehaviour
    {
        public OneAwardImage[] Awards;
    }
}
