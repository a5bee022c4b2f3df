/*
 * Empty subclass that inherits ReadMessageBase-style empty JSON serialization from
 * ChangeMessageBase, adding nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Json;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class ChangeMessage : ChangeMessageBase
    {

    }
}
