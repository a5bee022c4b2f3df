/*
 * An empty MonoBehaviour; attaching it adds no behaviour.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class GradeTaskHelp : MonoBehaviour
    {
    }
}
