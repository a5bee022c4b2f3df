/*
 * Declares ItemPointClickCommand as a class with no fields or methods.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ItemPointClickCommand
    {
    }
}
