using uFrame.Kernel;
using UIExpandMenuList;
using UnityEngine;
using FensaBex.Unity;
/// <summary>
/// Awake is empty, so this item only carries uFrameComponent behaviour.
/// </summary>
public class TourSuggestionItem : uFrameComponent
{
    void Awake()
    {

    }
}
