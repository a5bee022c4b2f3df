/*
 * Binds a TravelNoteGuiViewModel to a Unity view that shows a note's name, personal pay, play
 * time, start time and partner. InitializeViewModel seeds all five properties from serialized
 * inspector fields. Bind then links each property to a UI Text when its toggle is set. Play time
 * is the only property that also drives an overridable handler, PlayTimeChanged, which
 * TravelNoteView uses to show or hide its top section.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using Newtonsoft.Json.Linq;

namespace TaldeTec {
    public class TravelNoteViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// Controls two bindings in Bind, the PlayTimeChanged handler and the play-time text, so
        /// clearing it disables both.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("PlayTime")]
        [UnityEngine.HideInInspector()]
        public bool _BindPlayTime = true;

        /// <summary>
        /// Start value copied into the view model's NoteName during InitializeViewModel.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public string _NoteName;

        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("StartTime")]
        public bool _BindStartTime = true;

        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public string _PersonalPay;

        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public string _PlayTime;

        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public string _StartTime;

        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public string _Partner;

        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("Partner")]
        public bool _BindPartner = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("PersonalPay")]
        [UnityEngine.HideInInspector()]
        public bool _BindPersonalPay = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("NoteName")]
        [UnityEngine.HideInInspector()]
        public bool _BindNoteName = true;

        /// <summary>
        /// Passed to BindProperty as the last argument of the play-time handler binding; the text
        /// bindings do not use it.
        /// </summary>
        [FormerlySerializedAs("_PlayTimeonlyWhenChanged")]
        [uFrame.MVVM.Attributes.UFGroup("PlayTime")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        protected bool _PlayTimeOnlyWhenChanged;

        /// <summary>
        /// Target Text for the start time. FormerlySerializedAs keeps values that were saved under
        /// the older field name.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("StartTime")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [FormerlySerializedAs("_StartTimeinput")]
        protected UnityEngine.UI.Text _StartTimeInput;

        [FormerlySerializedAs("_PlayTimeinput")]
        [uFrame.MVVM.Attributes.UFGroup("PlayTime")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        protected UnityEngine.UI.Text _PlayTimeInput;

        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [FormerlySerializedAs("_Partnerinput")]
        [uFrame.MVVM.Attributes.UFGroup("Partner")]
        protected UnityEngine.UI.Text _PartnerInput;

        [uFrame.MVVM.Attributes.UFGroup("PersonalPay")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [FormerlySerializedAs("_PersonalPayinput")]
        protected UnityEngine.UI.Text _PersonalPayInput;

        [uFrame.MVVM.Attributes.UFGroup("NoteName")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [FormerlySerializedAs("_NoteNameinput")]
        protected UnityEngine.UI.Text _NoteNameInput;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        public override System.Type ViewModelType {
            get {
                return typeof(TravelNoteGuiViewModel);
            }
        }

        /// <summary>
        /// Typed access to the bound view model; the cast fails if a view model of another type is
        /// attached.
        /// </summary>
        public TravelNoteGuiViewModel TravelNoteGui {
            get {
                return ((TravelNoteGuiViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Inspector values overwrite all five view model properties, so a new view model starts
        /// with whatever is set on the component.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            TravelNoteGuiViewModel casted = ((TravelNoteGuiViewModel)(model));
            casted.NoteName = this._NoteName;
            casted.PersonalPay = this._PersonalPay;
            casted.PlayTime = this._PlayTime;
            casted.StartTime = this._StartTime;
            casted.Partner = this._Partner;
        }
        
        public override void Bind() {
            base.Bind();
            // The handler binding is made before the text binding. Both use the same toggle, so
            // play time cannot show text without its handler, or the reverse.
            if (this._BindPlayTime) {
                ViewBindings.BindProperty(this, this.TravelNoteGui.PlayTimeProperty, this.PlayTimeChanged, this._PlayTimeOnlyWhenChanged);
            }
            // Start time, partner, personal pay and name are text-only: a change updates the UI
            // Text and runs no handler.
            if (this._BindStartTime) {
                UGUIExtensions.BindTextToProperty(this, this._StartTimeInput, this.TravelNoteGui.StartTimeProperty);
            }
            if (this._BindPlayTime) {
                UGUIExtensions.BindTextToProperty(this, this._PlayTimeInput, this.TravelNoteGui.PlayTimeProperty);
            }
            if (this._BindPartner) {
                UGUIExtensions.BindTextToProperty(this, this._PartnerInput, this.TravelNoteGui.PartnerProperty);
            }
            if (this._BindPersonalPay) {
                UGUIExtensions.BindTextToProperty(this, this._PersonalPayInput, this.TravelNoteGui.PersonalPayProperty);
            }
            if (this._BindNoteName) {
                UGUIExtensions.BindTextToProperty(this, this._NoteNameInput, this.TravelNoteGui.NoteNameProperty);
            }
        }

        /// <summary>
        /// Empty hook; TravelNoteView overrides it to hide its top section when the value is empty.
        /// </summary>
        public virtual void PlayTimeChanged(string arg1) {
        }
    }
}
