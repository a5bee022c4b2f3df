/*
 * Declares VoidCommand as a class with no members of its own.
 */
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    public class VoidCommand
    {
    }
}
