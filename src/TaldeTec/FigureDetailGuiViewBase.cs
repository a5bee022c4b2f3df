/*
 * Binds a Unity UI view to a FigureDetailGuiViewModel through uFrame MVVM. InitializeViewModel
 * copies values set in the editor onto the model. Bind then links each model property either to a
 * Text component or to a virtual change hook that a subclass can override, and a matching boolean
 * toggle gates each link. The FigureDetailGui property casts the base ViewModelObject, so a
 * FigureDetailGuiViewModel must be attached before Bind or either ExecuteRefreshFigureDetail
 * overload runs. Those overloads push a RefreshFigureDetailCommand into the model's
 * RefreshFigureDetail stream, with that model set as Sender.
 */
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using System;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace TaldeTec
{
    /// <summary>
    /// View for the <see cref="FigureDetailGuiViewModel"/>
    /// </summary>
    public class FigureDetailGuiViewBase : ViewBase
    {
        /// <summary>
        /// Each _Bind* toggle defaults to true and is read once per Bind call; clearing one skips
        /// that property's binding completely, so its Text component or change hook gets no updates
        /// from the model. Each toggle shares its group name with the matching UFGroup field
        /// further down.
        /// </summary>
        [UFToggleGroup("FigureId")]
        [HideInInspector]
        public Boolean _BindFigureId = true;
    
        [UFToggleGroup("InfoName")]
        [HideInInspector]
        public Boolean _BindInfoName = true;
    
        [UFToggleGroup("FigureLabel")]
        [HideInInspector]
        public Boolean _BindFigureLabel = true;
    
        [UFToggleGroup("Name")]
        [HideInInspector]
        public Boolean _BindName = true;
    
        [UFToggleGroup("ExploreName")]
        [HideInInspector]
        public Boolean _BindExploreName = true;
    
        [UFToggleGroup("FigurePictures")]
        [HideInInspector]
        public Boolean _BindFigurePictures = true;
    
        [UFToggleGroup("NullName")]
        [HideInInspector]
        public Boolean _BindNullName = true;
    
        [UFToggleGroup("Brief")]
        [HideInInspector]
        public Boolean _BindBrief = true;
    
        [UFToggleGroup("Audio")]
        [HideInInspector]
        public Boolean _BindAudio = true;
    
        [UFToggleGroup("ShareImage")]
        [HideInInspector]
        public Boolean _BindShareImage = true;
    
        [UFToggleGroup("IsObtain")]
        [HideInInspector]
        public Boolean _BindIsObtain = true;
    
        [UFToggleGroup("FigureType")]
        [HideInInspector]
        public Boolean _BindFigureType = true;
    
        [UFToggleGroup("IntroOrigin")]
        [HideInInspector]
        public Boolean _BindIntroOrigin = true;
    
        [UFToggleGroup("Introduce")]
        [HideInInspector]
        public Boolean _BindIntroduce = true;
    
        [UFToggleGroup("Images")]
        [HideInInspector]
        public Boolean _BindImages = true;
    
        [UFToggleGroup("NullBrief")]
        [HideInInspector]
        public Boolean _BindNullBrief = true;
        
        
        /// <summary>
        /// The default identifier of the view model for this view.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
    
        /// <summary>
        /// The view model type of the <see cref="ViewBase.ViewModelObject">View Model</see>
        /// </summary>
        public override Type ViewModelType
        {
            // Names FigureDetailGuiViewModel as the model type, the same type that FigureDetailGui
            // and InitializeViewModel cast to.
            get
            {
                return typeof(FigureDetailGuiViewModel);
            }
        }
    
        /// <summary>
        /// Typed access to ViewModelObject; the explicit cast yields null while no model is
        /// attached and throws InvalidCastException if a model of another type is attached.
        /// </summary>
        public FigureDetailGuiViewModel FigureDetailGui
        {
            get
            {
                return (FigureDetailGuiViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// Starting value for the model's ShareImage; it is declared apart from the other starting
        /// values but shares their View Model Properties group, and InitializeViewModel copies it
        /// first.
        /// </summary>
        [HideInInspector, SerializeField]
        [UFGroup("View Model Properties")]
        public string _ShareImage;
        
        /// <summary>
        /// Forwarded unchanged as the third argument of BindProperty for FigureId.
        /// FormerlySerializedAs keeps data saved under the older lower-case field name, so the
        /// rename does not reset values in existing scenes; the same holds for every field below
        /// that carries it.
        /// </summary>
        [FormerlySerializedAs("_FigureIdonlyWhenChanged")]
        [HideInInspector, SerializeField]
        [UFGroup("FigureId")]
        protected Boolean _FigureIdOnlyWhenChanged;
        
        /// <summary>
        /// Text component that Bind links to InfoName; SerializeField lets this protected field be
        /// saved and assigned in the editor while HideInInspector keeps it out of the default
        /// inspector.
        /// </summary>
        [UFGroup("InfoName")]
        [FormerlySerializedAs("_InfoNameinput")]
        [SerializeField, HideInInspector]
        protected Text _InfoNameInput;
        
        [UFGroup("FigureLabel")]
        [FormerlySerializedAs("_FigureLabelinput")]
        [SerializeField, HideInInspector]
        protected Text _FigureLabelInput;
        
        [UFGroup("Name")]
        [SerializeField]
        [FormerlySerializedAs("_Nameinput")]
        [HideInInspector]
        protected Text _NameInput;
        
        [UFGroup("ExploreName")]
        [FormerlySerializedAs("_ExploreNameinput")]
        [SerializeField, HideInInspector]
        protected Text _ExploreNameInput;
        
        [HideInInspector, SerializeField]
        [FormerlySerializedAs("_FigurePicturesonlyWhenChanged")]
        [UFGroup("FigurePictures")]
        protected Boolean _FigurePicturesOnlyWhenChanged;
        
        [UFGroup("NullName")]
        [FormerlySerializedAs("_NullNameinput")]
        [SerializeField, HideInInspector]
        protected Text _NullNameInput;
        
        [FormerlySerializedAs("_Briefinput")]
        [UFGroup("Brief")]
        [SerializeField, HideInInspector]
        protected Text _BriefInput;
        
        [HideInInspector, SerializeField]
        [FormerlySerializedAs("_AudioonlyWhenChanged")]
        [UFGroup("Audio")]
        protected Boolean _AudioOnlyWhenChanged;
        
        [HideInInspector, SerializeField]
        [UFGroup("ShareImage")]
        [FormerlySerializedAs("_ShareImageonlyWhenChanged")]
        protected Boolean _ShareImageOnlyWhenChanged;
        
        [FormerlySerializedAs("_IsObtainonlyWhenChanged")]
        [UFGroup("IsObtain")]
        [SerializeField, HideInInspector]
        protected Boolean _IsObtainOnlyWhenChanged;
        
        [FormerlySerializedAs("_FigureTypeonlyWhenChanged")]
        [HideInInspector, SerializeField]
        [UFGroup("FigureType")]
        protected Boolean _FigureTypeOnlyWhenChanged;
        
        [FormerlySerializedAs("_IntroOrigininput")]
        [UFGroup("IntroOrigin")]
        [SerializeField, HideInInspector]
        protected Text _IntroOriginInput;
        
        [FormerlySerializedAs("_Introduceinput")]
        [UFGroup("Introduce")]
        [SerializeField, HideInInspector]
        protected Text _IntroduceInput;
        
        [UFGroup("Images")]
        [HideInInspector, FormerlySerializedAs("_ImagesonlyWhenChanged"), SerializeField]
        protected Boolean _ImagesOnlyWhenChanged;
        
        [FormerlySerializedAs("_NullBriefinput")]
        [UFGroup("NullBrief")]
        [SerializeField, HideInInspector]
        protected Text _NullBriefInput;
        
        /// <summary>
        /// The fields from _FigureId to _FigureType hold starting values; InitializeViewModel
        /// copies each one onto the model property of the same name.
        /// </summary>
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public int _FigureId;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _Brief;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _ExploreName;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _NullName;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public bool _IsObtain;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _NullBrief;
        
        /// <summary>
        /// _ExploreId is copied to the model in InitializeViewModel but has no toggle, Text field
        /// or binding in Bind.
        /// </summary>
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public int _ExploreId;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _FigurePictures;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _Introduce;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _Audio;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _Images;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _Name;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _InfoName;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _FigureLabel;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public string _IntroOrigin;
        
        [HideInInspector()]
        [UFGroup("View Model Properties"), SerializeField]
        public int _FigureType;
    
        /// <summary>
        /// Seeds a freshly supplied model with the inspector values: seventeen assignments, one per
        /// serialized starting value. The cast throws if the model is not a
        /// FigureDetailGuiViewModel.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            // Base initialization runs first, so the assignments below overwrite anything it set
            // on the same properties.
            base.InitializeViewModel(model);
            var viewModel = ((FigureDetailGuiViewModel)(model));
            viewModel.ShareImage = this._ShareImage;
            viewModel.FigureLabel = this._FigureLabel;
            viewModel.IntroOrigin = this._IntroOrigin;
            viewModel.Audio = this._Audio;
            viewModel.Images = this._Images;
            viewModel.Name = this._Name;
            viewModel.InfoName = this._InfoName;
            viewModel.FigureId = this._FigureId;
            viewModel.Brief = this._Brief;
            viewModel.ExploreName = this._ExploreName;
            viewModel.NullName = this._NullName;
            viewModel.IsObtain = this._IsObtain;
            viewModel.NullBrief = this._NullBrief;
            viewModel.ExploreId = this._ExploreId;
            viewModel.FigurePictures = this._FigurePictures;
            viewModel.Introduce = this._Introduce;
            viewModel.FigureType = this._FigureType;
        }

        /// <summary>
        /// Links model properties to the UI and reads FigureDetailGui, so the model must already be
        /// attached. Text-valued properties go to Text components through BindTextToProperty, while
        /// FigureId, FigurePictures, Audio, ShareImage, IsObtain, FigureType and Images go to the
        /// virtual *Changed hooks through BindProperty.
        /// </summary>
        public override void Bind()
        {
            // The base binding runs before any of these property bindings.
            base.Bind();
            // FigureId has no Text component; its value reaches only FigureIdChanged, with
            // _FigureIdOnlyWhenChanged passed as BindProperty's flag.
            if(_BindFigureId)
                this.BindProperty(FigureDetailGui.FigureIdProperty, FigureIdChanged, _FigureIdOnlyWhenChanged);
            if(_BindInfoName)
                this.BindTextToProperty(_InfoNameInput, FigureDetailGui.InfoNameProperty);
            if(_BindFigureLabel)
                this.BindTextToProperty(_FigureLabelInput, FigureDetailGui.FigureLabelProperty);
            if(_BindName)
                this.BindTextToProperty(_NameInput, FigureDetailGui.NameProperty);
            if(_BindExploreName)
                this.BindTextToProperty(_ExploreNameInput, FigureDetailGui.ExploreNameProperty);
            // The same pattern as FigureId: the hook receives the value, and the serialized flag
            // for this property is passed through to BindProperty.
            if(_BindFigurePictures)
                this.BindProperty(FigureDetailGui.FigurePicturesProperty, FigurePicturesChanged, _FigurePicturesOnlyWhenChanged);
            if(_BindNullName)
                this.BindTextToProperty(_NullNameInput, FigureDetailGui.NullNameProperty);
            if(_BindBrief)
                this.BindTextToProperty(_BriefInput, FigureDetailGui.BriefProperty);
            if(_BindAudio)
                this.BindProperty(FigureDetailGui.AudioProperty, AudioChanged, _AudioOnlyWhenChanged);
            if(_BindShareImage)
                this.BindProperty(FigureDetailGui.ShareImageProperty, ShareImageChanged, _ShareImageOnlyWhenChanged);
            if(_BindIsObtain)
                this.BindProperty(FigureDetailGui.IsObtainProperty, IsObtainChanged, _IsObtainOnlyWhenChanged);
            if(_BindFigureType)
                this.BindProperty(FigureDetailGui.FigureTypeProperty, FigureTypeChanged, _FigureTypeOnlyWhenChanged);
            if(_BindIntroOrigin)
                this.BindTextToProperty(_IntroOriginInput, FigureDetailGui.IntroOriginProperty);
            if(_BindIntroduce)
                this.BindTextToProperty(_IntroduceInput, FigureDetailGui.IntroduceProperty);
            if(_BindImages)
                this.BindProperty(FigureDetailGui.ImagesProperty, ImagesChanged, _ImagesOnlyWhenChanged);
            if(_BindNullBrief)
                this.BindTextToProperty(_NullBriefInput, FigureDetailGui.NullBriefProperty);

        }
    
        /// <summary>
        /// The hooks do nothing in this class; each receives the new value from its BindProperty
        /// link, so an override is the only place these seven properties affect the view.
        /// </summary>
        public virtual void FigureIdChanged(Int32 arg1)
        {
        }
        
        public virtual void FigurePicturesChanged(String arg1)
        {
        }
        
        public virtual void AudioChanged(String arg1)
        {
        }
        
        public virtual void ShareImageChanged(String arg1)
        {
        }
        
        /// <summary>
        /// IsObtainChanged takes a Boolean, while the other hooks take Int32 or String to match the
        /// types of their bound properties.
        /// </summary>
        public virtual void IsObtainChanged(Boolean arg1)
        {
        }
        
        public virtual void FigureTypeChanged(Int32 arg1)
        {
        }
        
        public virtual void ImagesChanged(String arg1)
        {
        }
        
            
        /// <summary>
        /// Sends an existing command: Sender is overwritten with the attached model, whatever value
        /// it held before, and the command is then passed with OnNext into the model's
        /// RefreshFigureDetail stream.
        /// </summary>
        public virtual void ExecuteRefreshFigureDetail(RefreshFigureDetailCommand command)
        {
            command.Sender = FigureDetailGui;
            FigureDetailGui.RefreshFigureDetail.OnNext(command);
        }
        
        /// <summary>
        /// Builds the command from an integer. For example, ExecuteRefreshFigureDetail(7) creates a
        /// RefreshFigureDetailCommand with Argument 7 and the attached model as Sender, then pushes
        /// it just as the other overload does.
        /// </summary>
        public virtual void ExecuteRefreshFigureDetail(Int32 arg)
        {
            var command = new RefreshFigureDetailCommand()
            {
                Sender = FigureDetailGui,
                Argument = arg,
            };
            FigureDetailGui.RefreshFigureDetail.OnNext(command);
        }
    }
}
