/*
 * Gives a view component typed access to its view's view model by casting it to
 * MineLevelViewModel; the cast throws if the view is bound to another type.
 */
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using TaldeTec;


namespace TaldeTec {
    [uFrameVersion("2.6.4.1008")]
    public class MineLevelIconBase : ViewComponent {
        
        public virtual MineLevelViewModel MineLevel {
            get { return (MineLevelViewModel)(View.ViewModelObject); }
        }
    }
}
