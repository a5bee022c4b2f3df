/*
 * Binds a TravelNoteItemViewModel to a Unity view. InitializeViewModel seeds the view model's id,
 * picture and name from inspector-serialized values. Bind then connects the id and picture to
 * overridable change handlers and the name to a UI Text, each only when its toggle field is true.
 * The NotePictureImage component is resolved lazily and cached. ExecuteClickNote sends click
 * commands into the view model's ClickNote stream, with the view model as sender.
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
    public class TravelNoteItemViewBase : uFrame.MVVM.Views.ViewBase {
        
        [UnityEngine.SerializeField()]
        private NotePictureImage _NotePictureImage;

        /// <summary>
        /// Toggle fields like this one decide in Bind whether the matching property is connected;
        /// all of them default to true.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("TravelNoteId")]
        public bool _BindTravelNoteId = true;

        /// <summary>
        /// Serialized start value that InitializeViewModel copies into the view model, overwriting
        /// whatever it held.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public int _TravelNoteId;

        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("NotePicture")]
        public bool _BindNotePicture = true;

        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public UnityEngine.Texture2D _NotePicture;

        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("NoteName")]
        public bool _BindNoteName = true;

        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _NoteName;

        /// <summary>
        /// Passed to BindProperty as the last argument of the id binding.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("TravelNoteId")]
        [FormerlySerializedAs("_TravelNoteIdonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        protected bool _TravelNoteIdOnlyWhenChanged;

        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("NotePicture")]
        [FormerlySerializedAs("_NotePictureonlyWhenChanged")]
        protected bool _NotePictureOnlyWhenChanged;

        /// <summary>
        /// Text component the note name is bound to. FormerlySerializedAs keeps values that were
        /// saved under the older field name.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [FormerlySerializedAs("_NoteNameinput")]
        [uFrame.MVVM.Attributes.UFGroup("NoteName")]
        protected UnityEngine.UI.Text _NoteNameInput;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        public override System.Type ViewModelType {
            get {
                return typeof(TravelNoteItemViewModel);
            }
        }

        public TravelNoteItemViewModel TravelNoteItem {
            get {
                return ((TravelNoteItemViewModel)(ViewModelObject));
            }
        }

        public virtual NotePictureImage NotePictureImage {
            get {
                // The first read fetches or adds the component through
                // ViewBindings.EnsureComponent and stores it, so later reads skip the lookup. An
                // inspector-assigned component is used as is.
                return _NotePictureImage ?? (_NotePictureImage = ViewBindings.EnsureComponent<NotePictureImage>(this.gameObject));
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            // The cast throws if the model is not a TravelNoteItemViewModel, the type that
            // ViewModelType reports.
            TravelNoteItemViewModel casted = ((TravelNoteItemViewModel)(model));
            casted.TravelNoteId = this._TravelNoteId;
            casted.NotePicture = this._NotePicture;
            casted.NoteName = this._NoteName;
        }
        
        /// <summary>
        /// Each binding is made only when its toggle is true; with a toggle off, this view does not
        /// observe that property.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindTravelNoteId) {
                ViewBindings.BindProperty(this, this.TravelNoteItem.TravelNoteIdProperty, this.TravelNoteIdChanged, this._TravelNoteIdOnlyWhenChanged);
            }
            if (this._BindNotePicture) {
                ViewBindings.BindProperty(this, this.TravelNoteItem.NotePictureProperty, this.NotePictureChanged, this._NotePictureOnlyWhenChanged);
            }
            if (this._BindNoteName) {
                UGUIExtensions.BindTextToProperty(this, this._NoteNameInput, this.TravelNoteItem.NoteNameProperty);
            }
        }

        /// <summary>
        /// Empty hooks for subclasses; TravelNoteItemView overrides both this one and
        /// NotePictureChanged.
        /// </summary>
        public virtual void TravelNoteIdChanged(int arg1) {
        }

        public virtual void NotePictureChanged(UnityEngine.Texture2D arg1) {
        }

        public virtual void ExecuteClickNote() {
            this.TravelNoteItem.ClickNote.OnNext(new ClickNoteCommand() {
                Sender = this.TravelNoteItem
            });
        }

        /// <summary>
        /// Overwrites any Sender the caller set, so the command always carries this view's view
        /// model.
        /// </summary>
        public virtual void ExecuteClickNote(ClickNoteCommand command) {
            command.Sender = this.TravelNoteItem;
            this.TravelNoteItem.ClickNote.OnNext(command);
        }
    }
}
