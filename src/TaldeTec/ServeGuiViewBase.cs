/*
 * Connects a Unity UI view to a ServeGuiViewModel. When the model is initialized, the inspector
 * value _weather is copied into its weather property. Bind then ties the weather Text to that
 * property, but only if _Bindweather is set. ExecuteGetAllServes publishes a GetAllServesCommand
 * whose Sender is this view's model.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using UniRx;
using uFrame.MVVM.Bindings;
using UnityEngine.Serialization;
namespace TaldeTec
{
    public class ServeGuiViewBase : uFrame.MVVM.Views.ViewBase 
    {
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _weather;
        
        [UFGroup("weather")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_weatherinput")]
        protected UnityEngine.UI.Text _weatherInput;
        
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
                return typeof(ServeGuiViewModel);
            }
        }
        
        public ServeGuiViewModel ServeGui
        {
            get
            {
                return ((ServeGuiViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            // The base runs first, and then the inspector value overwrites whatever weather the
            // model already held.
            base.InitializeViewModel(model);
            ((ServeGuiViewModel)(model)).weather = _weather;
        }
        
        public override void Bind()
        {
            base.Bind();
            if (_Bindweather)
            {
                // When _Bindweather is false this is skipped, and the Text is left untouched by
                // the model; the flag defaults to true.
                UGUIExtensions.BindTextToProperty(this, _weatherInput, ServeGui.weatherProperty);
            }
        }
        
        [HideInInspector]
        [UFToggleGroup("weather")]
        public bool _Bindweather = true;
        
        public virtual void ExecuteGetAllServes()
        {
            ServeGui.GetAllServes.OnNext(new GetAllServesCommand() {Sender = ServeGui});
        }
        
        public virtual void ExecuteGetAllServes(GetAllServesCommand command)
        {
            // Overwrites any Sender the caller set, so the handler receives this view's model.
            command.Sender = ServeGui;
            ServeGui.GetAllServes.OnNext(command);
        }
    }
}
