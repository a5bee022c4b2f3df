/*
 * Declares PPIntro, adding nothing to PPIntroBase.
 */
using UnityEngine;

namespace TaldeTec
{
    public class PPIntro : PPIntroBase
    {
    }
}
