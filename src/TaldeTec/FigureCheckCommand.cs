/*
 * A uFrame MVVM command object that carries a single integer argument through a read-write
 * property.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;
namespace TaldeTec
{
    public class FigureCheckCommand : ViewModelCommand
    {
        private Int32 _Argument;

        public Int32 Argument
        {
            get { return _Argument; }
            // Any Int32 is stored unchecked; unset, it stays zero.
            set { _Argument = value; }
        }
    }
}
