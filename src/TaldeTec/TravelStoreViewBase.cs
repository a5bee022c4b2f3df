/*
 * Declares two uFrame MVVM command types with no members of their own.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ClickNoteCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
    }

    public class ChooseFlightNumberCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
    }
}
