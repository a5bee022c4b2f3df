/*
 * A ViewModelCommand whose only data is an integer argument, held in a private field behind a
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
    public class RefreshSetMealShowCommand : ViewModelCommand
    {
        private Int32 _Argument;

        public Int32 Argument
        {
            get { return _Argument; }
            // No validation happens here, and the field starts at zero.
            set { _Argument = value; }
        }
    }
}
