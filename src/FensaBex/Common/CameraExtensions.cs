/*
 * Casts a ray from the camera through the current mouse position and returns the nearest collider
 * it hits, or null when nothing is hit.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public static class CameraExtensions
    {
    #region Method

    public static Collider GetMouseRayHitTarget(this Camera cam)
    {
        var mousePosition = Input.mousePosition;
        if (Physics.Raycast(cam.ScreenPointToRay(mousePosition), out var hitInfo))
        {
            return hitInfo.collider;
        }
        return null;
    }

    #endregion
    }
}
