/*
 * Declares a kernel component whose Awake, event handler, position update and move-out methods all
 * have empty bodies, so it does nothing at runtime.
 */
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    public class PackagePlaceEffectCtr : uFrameComponent
    {
        private void Awake()
        {
        }

        private void ShowPlaceLightEffectEvent(ShowPlaceLightEffectEvent evt)
        {

        }

        /// <summary>
        /// 更新特效位置
        /// </summary>
        private void UpdateEffectPos()
        {
        
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void MoveEffectsOut()
        {
        }
    }
}
