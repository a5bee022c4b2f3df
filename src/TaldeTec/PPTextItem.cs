/*
 * Declares PPTextItem, adding nothing to PPTextItemBase.
 */
using UnityEngine;

namespace TaldeTec
{
    public class PPTextItem : PPTextItemBase
    {
    }
}
