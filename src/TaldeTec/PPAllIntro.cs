/*
 * Declares PPAllIntro, adding nothing to PPAllIntroBase.
 */
using UnityEngine;

namespace TaldeTec
{
    public class PPAllIntro : PPAllIntroBase
    {
    }
}
