using DG.Tweening;
using FensaBex.Config;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class CouponItem : uFrameComponent
    {
      
    }
}
