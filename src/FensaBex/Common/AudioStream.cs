/*
 * An empty MonoBehaviour; attaching it adds no behaviour.
 */
using UnityEngine;

using FensaBex;

namespace FensaBex.Common
{
    public class AudioStream : MonoBehaviour
    {
    }
}
