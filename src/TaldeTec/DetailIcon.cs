/*
 * Declares DetailIcon, adding nothing to DetailIconBase.
 */
using UnityEngine;

namespace TaldeTec
{
    public class DetailIcon : DetailIconBase
    {
    }
}
