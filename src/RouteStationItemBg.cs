/*
 * Forwards pointer clicks on this object to the OnClick action, if one is set.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class RouteStationItemBg : MonoBehaviour, IPointerClickHandler
{
    public Action OnClick;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (OnClick != null)
            OnClick();
    }
}
