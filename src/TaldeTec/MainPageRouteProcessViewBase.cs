// ReSharper disable once CheckNamespace

using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine.Serialization;
using UnityEngine;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using TaldeTec;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using uFrame.Kernel;


// ReSharper disable once CheckNamespace
namespace TaldeTec
{
    /// <summary>
    /// WARNING: DON'T EDIT THIS FILE!! 
    /// This file is auto-generated and your changes will be overridden if the file is generated again.
    /// </summary>
    public class MainPageRouteProcessViewBase : ViewBase
    {
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        /// <summary>
        /// Ties this view to MainPageRouteProcessViewModel; other model types are not resolved for
        /// it.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(MainPageRouteProcessViewModel);
            }
        }

        /// <summary>
        /// The cast throws if ViewModelObject holds another view model type.
        /// </summary>
        public MainPageRouteProcessViewModel MainPageRouteProcess {
            get { return (MainPageRouteProcessViewModel)ViewModelObject; }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind () {
            base.Bind ();
        }
    }
}
