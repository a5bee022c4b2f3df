/*
 * Empty component shell with a no-op Awake.
 */
using uFrame.Kernel;
using UnityEngine;
public class TourSuggestionItem : uFrameComponent
{
    void Awake()
    {

    }
}
