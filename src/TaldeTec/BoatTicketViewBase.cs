/*
 * Provides the view side of a boat ticket screen. Inspector-edited values seed a
 * BoatTicketViewModel. Bind subscribes overridable change hooks to the model's Refresh and Name
 * properties. The Execute methods push ChooseFlightNumber commands into the model. Every use of
 * BoatTicket casts ViewModelObject, so the view must hold a BoatTicketViewModel before these
 * members run.
 */
using System;
using UnityEngine;
using UniRx;
using Debug = UnityEngine.Debug;
using UnityEngine.EventSystems;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.IOC;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class BoatTicketViewBase : ViewBase
    {
        
        /// <summary>
        /// Starting Refresh value that InitializeViewModel copies into the view model; new bool()
        /// is false.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public bool _Refresh = new bool();
        
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [SerializeField]
        public string _Name;
        
        /// <summary>
        /// When false, Bind skips the Refresh subscription, so Bind never wires RefreshChanged.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Refresh")]
        [HideInInspector]
        public bool _BindRefresh = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Name")]
        [HideInInspector]
        public bool _BindName = true;
        
        /// <summary>
        /// Passed as the last argument of the Refresh binding in Bind. FormerlySerializedAs lets
        /// values stored under "_RefreshonlyWhenChanged" still load into this field.
        /// </summary>
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAs("_RefreshonlyWhenChanged")]
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("Refresh")]
        protected bool _RefreshOnlyWhenChanged = new bool();
        
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAs("_NameonlyWhenChanged")]
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("Name")]
        protected bool _NameOnlyWhenChanged = new bool();
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(BoatTicketViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject on every read. The cast throws InvalidCastException if the bound
        /// model is not a BoatTicketViewModel.
        /// </summary>
        public BoatTicketViewModel BoatTicket
        {
            get
            {
                return (BoatTicketViewModel)ViewModelObject;
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            // Runs the base setup before copying the inspector values, so these two assignments
            // are the last writes to Refresh and Name here.
            base.InitializeViewModel(model);
            BoatTicketViewModel viewModel = ((BoatTicketViewModel)(model));
            viewModel.Refresh = _Refresh;
            viewModel.Name = _Name;
        }
        
        public override void Bind()
        {
            base.Bind();
            if ((_BindRefresh == true))
            {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, BoatTicket.RefreshProperty, RefreshChanged, _RefreshOnlyWhenChanged);
            }
            if ((_BindName == true))
            {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, BoatTicket.NameProperty, NameChanged, _NameOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hooks for subclasses to override; Bind connects them to the Refresh and Name
        /// properties.
        /// </summary>
        public virtual void RefreshChanged(bool arg1)
        {
        }
        
        public virtual void NameChanged(string arg1)
        {
        }
        
        public virtual void ExecuteChooseFlightNumber()
        {
            BoatTicket.ChooseFlightNumber.OnNext(new ChooseFlightNumberCommand() {
                        Sender = BoatTicket});
        }
        
        /// <summary>
        /// Overwrites any Sender the caller set, so the command carries this view's model when it
        /// is sent.
        /// </summary>
        public virtual void ExecuteChooseFlightNumber(ChooseFlightNumberCommand command)
        {
            command.Sender = BoatTicket;
            BoatTicket.ChooseFlightNumber.OnNext(command);
        }
    }
}
