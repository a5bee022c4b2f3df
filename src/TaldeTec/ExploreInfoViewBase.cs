/*
 * Unity view that links a text component to an ExploreInfoViewModel and forwards refresh requests
 * to it. When a view model is set up for the view, InitializeViewModel seeds its ExploreName from
 * the inspector field. Bind then, if the toggle is on, binds the text component to the ExploreName
 * property. Both ExecuteRefresh overloads push a RefreshCommand onto the view model's Refresh
 * signal, with that view model as sender.
 */
namespace TaldeTec
{
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.Events;
    using UnityEngine.Serialization;
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.Attributes;
    
    public class ExploreInfoViewBase : uFrame.MVVM.Views.ViewBase
    {
        
        /// <summary>
        /// Inspector default that InitializeViewModel copies into ExploreName when a view model is
        /// set up for this view.
        /// </summary>
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _ExploreName;
        
        /// <summary>
        /// Text component that shows ExploreName. FormerlySerializedAs keeps values that were saved
        /// under the name "_ExploreNameinput" when scenes load.
        /// </summary>
        [SerializeField()]
        [UFGroup("ExploreName")]
        [HideInInspector()]
        [FormerlySerializedAs("_ExploreNameinput")]
        protected UnityEngine.UI.Text _ExploreNameInput;
        
        /// <summary>
        /// When false, Bind skips the text binding, so the view model's ExploreName never reaches
        /// the text component through this view.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("ExploreName")]
        public bool _BindExploreName = true;
        
        /// <summary>
        /// Gets the ViewModel identifier.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Gets the ViewModel type for instance created by this widget
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(ExploreInfoViewModel);
            }
        }
        
        /// <summary>
        /// Gets the bound ViewModel
        /// </summary>
        public ExploreInfoViewModel ExploreInfo
        {
            get
            {
                // Direct cast: it throws InvalidCastException if a different view model type is
                // bound.
                return ((ExploreInfoViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Sets default property values
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            ((ExploreInfoViewModel)(model)).ExploreName = this._ExploreName;
        }
        
        /// <summary>
        /// Binds event handlers to ViewModel Commands and Properties
        /// </summary>
        public override void Bind()
        {
            base.Bind();

            if ((this._BindExploreName == true))
            {
                this.BindTextToProperty(this._ExploreNameInput, this.ExploreInfo.ExploreNameProperty);
            }
        }
        
        public virtual void ExecuteRefresh(TaldeTec.RefreshCommand command)
        {
            // Overwrites any sender the caller set, so subscribers see this view's view model as
            // the sender.
            command.Sender = this.ExploreInfo;
            this.ExploreInfo.Refresh.OnNext(command);
        }
        
        public virtual void ExecuteRefresh(int arg)
        {
            // Builds a fresh command carrying both sender and argument, so callers only need the
            // integer.
            this.ExploreInfo.Refresh.OnNext(new RefreshCommand() 
                        {
                            Sender = this.ExploreInfo,
                            Argument = arg,
                        });
        }
    }
}
