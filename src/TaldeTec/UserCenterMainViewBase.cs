/*
 * Unity view that shows a UserCenterMainViewModel's signet, place and route counts as text and
 * forwards requests for them. InitializeViewModel seeds the view model's three properties from
 * inspector strings. Bind then links each Text to its property unless that property's toggle is
 * off. The ExecuteGet methods publish the matching command on the view model's signal, with the
 * view model as Sender. The counts are strings throughout, so each Text shows whatever string was
 * set.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;
using DG.Tweening;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using System;

namespace TaldeTec
{
    public class UserCenterMainViewBase : ViewBase
    {
        

        /// <summary>
        /// InitializeViewModel copies this starting value into UserSignetCount; _PlaceCount and
        /// _RouteCount below work the same way.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
		public string _UserSignetCount;

        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
		public string _PlaceCount;

        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
		public string _RouteCount;

		/// <summary>
		/// When false, Bind does not link _UserSignetCountInput, so the view model never updates
		/// that text; the other two toggles gate their Text in the same way.
		/// </summary>
		[UFToggleGroup("UserSignetCount")]
		[HideInInspector]
		public bool _BindUserSignetCount = true;

		[UFToggleGroup("PlaceCount")]
		[HideInInspector]
		public bool _BindPlaceCount = true;

		[UFToggleGroup("RouteCount")]
		[HideInInspector]
		public bool _BindRouteCount = true;
		
		/// <summary>
		/// FormerlySerializedAs lets scenes saved under the lowercase "input" field name still load
		/// into this field.
		/// </summary>
		[FormerlySerializedAs("_UserSignetCountinput")]
		[HideInInspector]
		[SerializeField]
		[UFGroup("UserSignetCount")]
		protected Text _UserSignetCountInput;

		[FormerlySerializedAs("_PlaceCountinput")]
		[HideInInspector]
		[SerializeField]
		[UFGroup("PlaceCount")]
		protected Text _PlaceCountInput;

		[FormerlySerializedAs("_RouteCountinput")]
		[HideInInspector]
		[SerializeField]
		[UFGroup("RouteCount")]
		protected Text _RouteCountInput;
		
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override Type ViewModelType {
            get {
                return typeof(UserCenterMainViewModel);
            }
        }
	
		/// <summary>
		/// Hard cast of ViewModelObject; a view model of another type throws InvalidCastException
		/// here.
		/// </summary>
		public UserCenterMainViewModel UserCenterMain
		{
			get { return (UserCenterMainViewModel)ViewModelObject; }
		}

		protected override void InitializeViewModel (ViewModel model) {
			base.InitializeViewModel (model);
			var casted = (UserCenterMainViewModel)model;
			// Each assignment goes through a property setter, which needs the P<string> objects
			// that the view model's Bind creates.
			casted.UserSignetCount = _UserSignetCount;
			casted.PlaceCount = _PlaceCount;
			casted.RouteCount = _RouteCount;
		}
	
		public override void Bind () {
			base.Bind ();
			// A link is made only when its toggle is set; the Text field is passed as it is, even
			// if it was left unassigned in the inspector.
			if (_BindRouteCount) {
				this.BindTextToProperty (_RouteCountInput,UserCenterMain.RouteCountProperty);
			}
			if (_BindUserSignetCount) {
				this.BindTextToProperty (_UserSignetCountInput,UserCenterMain.UserSignetCountProperty);
			}
			if (_BindPlaceCount) {
				this.BindTextToProperty (_PlaceCountInput,UserCenterMain.PlaceCountProperty);
			}
		}

        /// <summary>
        /// The parameterless forms build a new command on each call, so no command object is shared
        /// between requests.
        /// </summary>
        public virtual void ExecuteGetPlaceCount()
        {
            this.UserCenterMain.GetPlaceCount.OnNext(new GetPlaceCountCommand(){ Sender = UserCenterMain } );
        }
    
        public virtual void ExecuteGetRouteCount()
        {
            this.UserCenterMain.GetRouteCount.OnNext(new GetRouteCountCommand(){ Sender = UserCenterMain } );
        }
    
        public virtual void ExecuteGetUserSignetCount()
        {
            this.UserCenterMain.GetUserSignetCount.OnNext(new GetUserSignetCountCommand(){ Sender = UserCenterMain } );
        }
        
        public virtual void ExecuteGetPlaceCount(GetPlaceCountCommand command)
        {
            // Overwrites any Sender the caller set, so handlers see this view's model as the
            // sender.
            command.Sender = UserCenterMain;
            this.UserCenterMain.GetPlaceCount.OnNext(command);
        }
        public virtual void ExecuteGetRouteCount(GetRouteCountCommand command)
        {
            command.Sender = UserCenterMain;
            this.UserCenterMain.GetRouteCount.OnNext(command);
        }
        public virtual void ExecuteGetUserSignetCount(GetUserSignetCountCommand command)
        {
            command.Sender = UserCenterMain;
            this.UserCenterMain.GetUserSignetCount.OnNext(command);
        }
    }
}
