/*
 * Gives a view component typed access to the OneAward view model of the view it is attached to.
 */
using UnityEngine;
using uFrame;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine.Networking;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Json;
using TaldeTec;

namespace TaldeTec {
    /// <summary>
    /// Base class for OneAwardImage
    /// </summary>
    public class OneAwardImageBase : ViewComponent {
        
        /// <summary>
        /// Gets the view model
        /// </summary>
        public virtual OneAwardViewModel OneAward {
            get {
                // A direct cast, so a view bound to another view model type throws
                // InvalidCastException here instead of returning null.
                return ((OneAwardViewModel)(this.View.ViewModelObject));
            }
        }
    }
}
