/*
 * Base Unity view for a public place's detail screen, backed by a PublicPlaceDetailInfoViewModel.
 * Inspector-serialized fields seed the view model's properties in InitializeViewModel. Bind then
 * checks a per-property _Bind flag before each binding: it subscribes change callbacks, links a
 * back-button object to the BackBtn command, and shows Title, TimeStr and TipStr in three Text
 * components. The Execute methods push IdChange and BackBtn commands onto the view model with the
 * view model set as sender. Sibling components are fetched lazily through getters that cache them
 * in serialized fields.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class PublicPlaceDetailInfoViewBase : ViewBase
    {

        public override System.String DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType
        {
            get { return typeof (PublicPlaceDetailInfoViewModel); }
        }

        public PublicPlaceDetailInfoViewModel PublicPlaceDetailInfo
        {
            // Casts the bound view model object, so it throws InvalidCastException if a view model
            // of another type is bound.
            get { return (PublicPlaceDetailInfoViewModel) ViewModelObject; }
        }

        public virtual DetailIcon DetailIcon
        {
            // Uses the serialized reference when one is assigned; otherwise the EnsureComponent
            // result is stored in the field so later reads skip the lookup. The next three getters
            // follow the same pattern.
            get { return _DetailIcon ?? (_DetailIcon = gameObject.EnsureComponent<DetailIcon>()); }
        }

        [SerializeField]
        private DetailIcon _DetailIcon;

        public virtual PPIntro PPIntro
        {
            get { return _PPIntro ?? (_PPIntro = gameObject.EnsureComponent<PPIntro>()); }
        }

        [SerializeField]
        private PPIntro _PPIntro;

        public virtual PPAllIntro PPAllIntro
        {
            get { return _PPAllIntro ?? (_PPAllIntro = gameObject.EnsureComponent<PPAllIntro>()); }
        }

        [SerializeField]
        private PPAllIntro _PPAllIntro;

        public virtual PPTextItem PPTextItem
        {
            get { return _PPTextItem ?? (_PPTextItem = gameObject.EnsureComponent<PPTextItem>()); }
        }

        [SerializeField]
        private PPTextItem _PPTextItem;
        /// <summary>
        /// Every _Bind flag defaults to true; clearing one in the inspector makes Bind skip that
        /// property's binding.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("IntroDeltaHeight")]
        public Boolean _BindIntroDeltaHeight = true;
        /// <summary>
        /// Passed as the last argument of the IntroDeltaHeight BindProperty call;
        /// FormerlySerializedAs keeps values saved under the older field name.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("IntroDeltaHeight")]
        [FormerlySerializedAs("_IntroDeltaHeightonlyWhenChanged")]
        protected bool _IntroDeltaHeightOnlyWhenChanged;
        [HideInInspector]
        [UFToggleGroup("PublicPlaceId")]
        public Boolean _BindPublicPlaceId = true;
        [SerializeField]
        [HideInInspector]
        [UFGroup("PublicPlaceId")]
        [FormerlySerializedAs("_PublicPlaceIdonlyWhenChanged")]
        protected bool _PublicPlaceIdOnlyWhenChanged;
        /// <summary>
        /// Fields in the View Model Properties group are copied into the view model by
        /// InitializeViewModel.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _TipStr;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public Texture2D _Image;
        [HideInInspector]
        [UFToggleGroup("Image")]
        public Boolean _BindImage = true;
        [SerializeField]
        [HideInInspector]
        [UFGroup("Image")]
        [FormerlySerializedAs("_ImageonlyWhenChanged")]
        protected bool _ImageOnlyWhenChanged;
        [HideInInspector]
        [UFToggleGroup("BackBtn")]
        public Boolean _BindBackBtn = true;
        /// <summary>
        /// The object Bind links to the BackBtn command when _BindBackBtn is set.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("BackBtn")]
        [FormerlySerializedAs("_BackBtntarget")]
        protected GameObject _BackBtnTarget;
        [HideInInspector]
        [UFToggleGroup("Title")]
        public Boolean _BindTitle = true;
        [SerializeField]
        [HideInInspector]
        [UFGroup("Title")]
        [FormerlySerializedAs("_Titleinput")]
        protected UnityEngine.UI.Text _TitleInput;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public float _IntroDeltaHeight;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public int _PublicPlaceId;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _Intro;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _Title;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _TimeStr;
        [HideInInspector]
        [UFToggleGroup("TimeStr")]
        public Boolean _BindTimeStr = true;
        [SerializeField]
        [HideInInspector]
        [UFGroup("TimeStr")]
        [FormerlySerializedAs("_TimeStrinput")]
        protected UnityEngine.UI.Text _TimeStrInput;
        [HideInInspector]
        [UFToggleGroup("TipStr")]
        public Boolean _BindTipStr = true;
        [SerializeField]
        [HideInInspector]
        [UFGroup("TipStr")]
        [FormerlySerializedAs("_TipStrinput")]
        protected UnityEngine.UI.Text _TipStrInput;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // The cast throws if a view model of another type is passed.
            var typedModel = (PublicPlaceDetailInfoViewModel) model;
            // All seven inspector values are copied, replacing whatever values the view model
            // held.
            typedModel.TipStr = _TipStr;
            typedModel.Image = _Image;
            typedModel.IntroDeltaHeight = _IntroDeltaHeight;
            typedModel.PublicPlaceId = _PublicPlaceId;
            typedModel.Intro = _Intro;
            typedModel.Title = _Title;
            typedModel.TimeStr = _TimeStr;
        }


        public override void Bind()
        {
            base.Bind();
            // Each block is independent: a cleared flag skips only its own binding. The numeric
            // and image bindings call the empty virtual callbacks below unless a subclass
            // overrides them.
            if (_BindIntroDeltaHeight)
            {
                this.BindProperty(PublicPlaceDetailInfo.IntroDeltaHeightProperty,
                    IntroDeltaHeightChanged, _IntroDeltaHeightOnlyWhenChanged);
            }
            if (_BindPublicPlaceId)
            {
                this.BindProperty(PublicPlaceDetailInfo.PublicPlaceIdProperty,
                    PublicPlaceIdChanged, _PublicPlaceIdOnlyWhenChanged);
            }
            if (_BindImage)
            {
                this.BindProperty(PublicPlaceDetailInfo.ImageProperty,
                    ImageChanged, _ImageOnlyWhenChanged);
            }
            if (_BindBackBtn)
            {
                // Wires the target object to issue a BackBtnCommand on the view model's BackBtn
                // stream.
                this.BindGameObjectToCommand<BackBtnCommand>(_BackBtnTarget, PublicPlaceDetailInfo.BackBtn);
            }
            // These three bindings show the Title, TimeStr and TipStr properties in their Text
            // components.
            if (_BindTitle)
                this.BindTextToProperty(_TitleInput, PublicPlaceDetailInfo.TitleProperty);
            if (_BindTimeStr)
                this.BindTextToProperty(_TimeStrInput, PublicPlaceDetailInfo.TimeStrProperty);
            if (_BindTipStr)
                this.BindTextToProperty(_TipStrInput, PublicPlaceDetailInfo.TipStrProperty);
        }

        /// <summary>
        /// Empty hooks invoked by the bindings above; subclasses override them to react to new
        /// values.
        /// </summary>
        public virtual void IntroDeltaHeightChanged(float arg1)
        {
        }

        public virtual void PublicPlaceIdChanged(int arg1)
        {
        }

        public virtual void ImageChanged(Texture2D arg1)
        {
        }

        /// <summary>
        /// Parameterless overloads build a new command with the view model as sender and push it
        /// onto the matching stream.
        /// </summary>
        public virtual void ExecuteIdChange()
        {
            PublicPlaceDetailInfo.IdChange.OnNext(new IdChangeCommand() { Sender = PublicPlaceDetailInfo });
        }

        public virtual void ExecuteBackBtn()
        {
            PublicPlaceDetailInfo.BackBtn.OnNext(new BackBtnCommand() { Sender = PublicPlaceDetailInfo });
        }

        /// <summary>
        /// Overloads taking a command overwrite its Sender with the current view model before
        /// pushing it, so a caller-supplied sender is never kept.
        /// </summary>
        public virtual void ExecuteIdChange(IdChangeCommand command)
        {
            command.Sender = PublicPlaceDetailInfo;
            PublicPlaceDetailInfo.IdChange.OnNext(command);
        }

        public virtual void ExecuteBackBtn(BackBtnCommand command)
        {
            command.Sender = PublicPlaceDetailInfo;
            PublicPlaceDetailInfo.BackBtn.OnNext(command);
        }
    }
}
