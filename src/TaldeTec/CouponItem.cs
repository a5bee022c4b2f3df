/*
 * Declares a uFrame kernel component class that has no members of its own.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class CouponItem : uFrameComponent
    {
      
    }
}
