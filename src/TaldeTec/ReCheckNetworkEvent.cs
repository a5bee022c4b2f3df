/*
 * Declares an event that carries an IsOK flag as a plain property.
 */
using FensaBex.Common;
using uFrame.Kernel;
using uFrame.Json;
using uFrame.MVVM;
using UnityEngine;

namespace TaldeTec
{
public class ReCheckNetworkEvent
{
    public bool IsOK { get; set; }
}
}
