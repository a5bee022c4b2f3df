/*
 * Connects a place-info view model to Unity UI Text components and overridable change callbacks,
 * and forwards user actions to the model as commands. Public fields hold inspector-edited seed
 * values. InitializeViewModel copies those values into a new PlaceInfoViewModel. Bind then wires
 * each enabled property, gated by its _Bind flag, either to a Text component, to a virtual
 * ...Changed hook, or to both. The Execute methods build or complete a command object, set its
 * Sender to the bound model, and publish it on the model's matching signal, so they only work
 * after a PlaceInfoViewModel has been attached.
 */
using System;
using UnityEngine;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UniRx;
using UnityEngine.UI;
namespace TaldeTec
{
    /// <summary>
    /// View base for PlaceInfoViewModel. A subclass supplies the behaviour by overriding the empty
    /// ...Changed hooks. Its controls call the Execute methods to send commands back to the model.
    /// </summary>
    public class PlaceInfoViewBase : uFrame.MVVM.Views.ViewBase
    {
        /// <summary>
        /// Each _Bind flag starts true and is checked once per Bind call. Setting one false before
        /// Bind skips every binding for that property: the Text binding, the callback binding, or
        /// both. For example, clearing _BindPrice leaves both _PriceInput and PriceChanged
        /// unconnected.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Address")]
        [UnityEngine.HideInInspector()]
        public bool _BindAddress = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("CommentNum")]
        [UnityEngine.HideInInspector()]
        public bool _BindCommentNum = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("IsLove")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsLove = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("IsRefreshCard")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsRefreshCard = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("IsRefreshComment")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsRefreshComment = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Intro")]
        [UnityEngine.HideInInspector()]
        public bool _BindIntro = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("JsonName")]
        [UnityEngine.HideInInspector()]
        public bool _BindJsonName = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("LikeNumStr")]
        [UnityEngine.HideInInspector()]
        public bool _BindLikeNumStr = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("OpenTime")]
        [UnityEngine.HideInInspector()]
        public bool _BindOpenTime = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Phone")]
        [UnityEngine.HideInInspector()]
        public bool _BindPhone = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("PlaceName")]
        [UnityEngine.HideInInspector()]
        public bool _BindPlaceName = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("PlayTime")]
        [UnityEngine.HideInInspector()]
        public bool _BindPlayTime = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("RefreshView")]
        [UnityEngine.HideInInspector()]
        public bool _BindRefreshView = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Price")]
        [UnityEngine.HideInInspector()]
        public bool _BindPrice = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Image")]
        [UnityEngine.HideInInspector()]
        public bool _BindImage = true;
        
        /// <summary>
        /// Audio has no Text field, so this flag gates only the AudioChanged callback binding.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("Audio")]
        public bool _BindAudio = true;
        
        /// <summary>
        /// The fields in the "View Model Properties" group are seed values. InitializeViewModel
        /// copies them one-to-one into the model's properties of the same name. Changing them after
        /// initialization does not reach the model, because nothing here copies them again.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _Price;
        
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _JsonName;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _LikeNumStr;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsRefreshComment;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsLove;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _Address;
        
        /// <summary>
        /// LikeNum is seeded as an int, separately from LikeNumStr. Bind never binds LikeNum, so
        /// only code outside this view can show or observe it.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public System.Int32 _LikeNum;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _Image;
        
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public bool _IsRefreshCard;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _CommentNum;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _RefreshView;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _PlaceName;
        
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _Audio;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _OpenTime;
        
        /// <summary>
        /// PlaceType, PlaceId, Hot and PlaceDataType are only copied into the model. Bind sets up
        /// no Text or callback binding for any of them.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public int _PlaceType;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public int _PlaceId;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public int _Hot;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _Phone;
        
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _PlayTime;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _Intro;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _PlaceDataType;
        
        /// <summary>
        /// The Text fields are the UI targets passed to BindTextToProperty. FormerlySerializedAs
        /// lets Unity load values saved under the older lower-case field names, such as
        /// "_Addressinput", so existing scene or prefab references survive the rename.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("Address")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_Addressinput")]
        protected UnityEngine.UI.Text _AddressInput;
        
        /// <summary>
        /// The OnlyWhenChanged flags are passed unchanged as the third argument of BindProperty for
        /// the matching callback binding. They have no effect on the Text bindings.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("Address")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_AddressonlyWhenChanged")]
        protected bool _AddressOnlyWhenChanged;
        
        [uFrame.MVVM.Attributes.UFGroup("Audio")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_AudioonlyWhenChanged")]
        protected bool _AudioOnlyWhenChanged;
        
        [uFrame.MVVM.Attributes.UFGroup("CommentNum")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_CommentNuminput")]
        protected UnityEngine.UI.Text _CommentNumInput;
        
        [uFrame.MVVM.Attributes.UFGroup("IsLove")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_IsLoveonlyWhenChanged")]
        protected bool _IsLoveOnlyWhenChanged;
        
        [uFrame.MVVM.Attributes.UFGroup("IsRefreshCard")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_IsRefreshCardonlyWhenChanged")]
        protected bool _IsRefreshCardOnlyWhenChanged;
        
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("IsRefreshComment")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_IsRefreshCommentonlyWhenChanged")]
        protected bool _IsRefreshCommentOnlyWhenChanged;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_Introinput")]
        [uFrame.MVVM.Attributes.UFGroup("Intro")]
        protected UnityEngine.UI.Text _IntroInput;
        
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("Intro")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_IntroonlyWhenChanged")]
        protected bool _IntroOnlyWhenChanged;
        
        /// <summary>
        /// JsonName has no Text field. Its only binding is the JsonNameChanged callback, so this
        /// flag is the only per-binding option it has.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("JsonName")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_JsonNameonlyWhenChanged")]
        protected bool _JsonNameOnlyWhenChanged;
        
        /// <summary>
        /// LikeNumStr has a Text binding but no callback hook and no OnlyWhenChanged flag.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("LikeNumStr")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_LikeNumStrinput")]
        protected UnityEngine.UI.Text _LikeNumStrInput;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("OpenTime")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_OpenTimeinput")]
        protected UnityEngine.UI.Text _OpenTimeInput;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("OpenTime")]
        [UnityEngine.Serialization.FormerlySerializedAs("_OpenTimeonlyWhenChanged")]
        protected bool _OpenTimeOnlyWhenChanged;
        
        [uFrame.MVVM.Attributes.UFGroup("Phone")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_Phoneinput")]
        protected UnityEngine.UI.Text _PhoneInput;
        
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("Phone")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PhoneonlyWhenChanged")]
        protected bool _PhoneOnlyWhenChanged;
        
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("RefreshView")]
        [UnityEngine.Serialization.FormerlySerializedAs("_RefreshViewonlyWhenChanged")]
        protected bool _RefreshViewOnlyWhenChanged;
        
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("PlaceName")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PlaceNameinput")]
        protected UnityEngine.UI.Text _PlaceNameInput;
        
        [uFrame.MVVM.Attributes.UFGroup("PlayTime")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PlayTimeinput")]
        protected UnityEngine.UI.Text _PlayTimeInput;
        
        [uFrame.MVVM.Attributes.UFGroup("PlayTime")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PlayTimeonlyWhenChanged")]
        protected bool _PlayTimeOnlyWhenChanged;
        
        /// <summary>
        /// Price is bound twice under _BindPrice: once to this Text field and once to PriceChanged,
        /// with _PriceOnlyWhenChanged applying only to the latter.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Price")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_Priceinput")]
        protected UnityEngine.UI.Text _PriceInput;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Image")]
        [UnityEngine.Serialization.FormerlySerializedAs("_ImageonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        protected bool _ImageOnlyWhenChanged;
        
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Price")]
        [UnityEngine.Serialization.FormerlySerializedAs("_PriceonlyWhenChanged")]
        protected bool _PriceOnlyWhenChanged;
        
        /// <summary>
        /// The override returns the base class's identifier unchanged. It exists so subclasses can
        /// override it again.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Reports the model type this view works with. The PlaceInfo property and
        /// InitializeViewModel both cast to this same type.
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(PlaceInfoViewModel);
            }
        }
        
        /// <summary>
        /// Casts the attached model on every access. If ViewModelObject is some other non-null
        /// type, the cast throws InvalidCastException. If no model is attached, it returns null, so
        /// Bind and every Execute method would then fail with a NullReferenceException.
        /// </summary>
        public PlaceInfoViewModel PlaceInfo
        {
            get
            {
                return ((PlaceInfoViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Seeds a freshly created model from the serialized inspector fields, one assignment per
        /// field, so the model starts with the values set on the component.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            // The base call runs first, so any base initialization of the model happens before
            // these assignments.
            base.InitializeViewModel(model);
            // Throws InvalidCastException if the model passed in is not a PlaceInfoViewModel.
            PlaceInfoViewModel viewModel = ((PlaceInfoViewModel)(model));
            viewModel.Price = this._Price;
            viewModel.JsonName = this._JsonName;
            viewModel.LikeNumStr = this._LikeNumStr;
            viewModel.IsRefreshComment = this._IsRefreshComment;
            viewModel.IsLove = this._IsLove;
            viewModel.Address = this._Address;
            viewModel.LikeNum = this._LikeNum;
            viewModel.Image = this._Image;
            viewModel.IsRefreshCard = this._IsRefreshCard;
            viewModel.CommentNum = this._CommentNum;
            viewModel.RefreshView = this._RefreshView;
            viewModel.PlaceName = this._PlaceName;
            viewModel.Audio = this._Audio;
            viewModel.OpenTime = this._OpenTime;
            // These int values reach the model here but are not displayed by this class.
            viewModel.PlaceType = this._PlaceType;
            viewModel.PlaceId = this._PlaceId;
            viewModel.Hot = this._Hot;
            viewModel.Phone = this._Phone;
            viewModel.PlayTime = this._PlayTime;
            viewModel.Intro = this._Intro;
            viewModel.PlaceDataType = this._PlaceDataType;
        }
        
        /// <summary>
        /// Wires model properties to UI and hooks. Each if block checks one _Bind flag. Address,
        /// Price, Phone, PlayTime, Intro and OpenTime each appear in two separate blocks, one Text
        /// binding and one callback binding, which are checked independently. Image, Audio, IsLove,
        /// JsonName, RefreshView, IsRefreshCard and IsRefreshComment only get callbacks.
        /// CommentNum, PlaceName and LikeNumStr only get Text bindings.
        /// </summary>
        public override void Bind()
        {
            // The base Bind runs before any of these bindings are added.
            base.Bind();
            if (this._BindPrice)
            {
                // Passes _PriceInput as stored. If no Text component was assigned in the
                // inspector, a null target is handed to BindTextToProperty.
                this.BindTextToProperty(this._PriceInput, this.PlaceInfo.PriceProperty);
            }
            if (this._BindImage)
            {
                // Image arrives as a string property, and ImageChanged receives a string.
                this.BindProperty(this.PlaceInfo.ImageProperty, this.ImageChanged, this._ImageOnlyWhenChanged);
            }
            if (this._BindPrice)
            {
                // This is the second Price binding under the same flag. PriceChanged is registered
                // here in addition to the Text binding above.
                this.BindProperty(this.PlaceInfo.PriceProperty, this.PriceChanged, this._PriceOnlyWhenChanged);
            }
            if (this._BindOpenTime)
            {
                this.BindProperty(this.PlaceInfo.OpenTimeProperty, this.OpenTimeChanged, this._OpenTimeOnlyWhenChanged);
            }
            if (this._BindAddress)
            {
                this.BindProperty(this.PlaceInfo.AddressProperty, this.AddressChanged, this._AddressOnlyWhenChanged);
            }
            if (this._BindCommentNum)
            {
                // CommentNum is a string property bound only to its Text field. There is no
                // CommentNumChanged hook.
                this.BindTextToProperty(this._CommentNumInput, this.PlaceInfo.CommentNumProperty);
            }
            if (this._BindPlayTime)
            {
                this.BindProperty(this.PlaceInfo.PlayTimeProperty, this.PlayTimeChanged, this._PlayTimeOnlyWhenChanged);
            }
            if (this._BindRefreshView)
            {
                // RefreshView is a bool property with no Text field. Its only effect on the view
                // comes through RefreshViewChanged.
                this.BindProperty(this.PlaceInfo.RefreshViewProperty, this.RefreshViewChanged, this._RefreshViewOnlyWhenChanged);
            }
            if (this._BindPhone)
            {
                this.BindTextToProperty(this._PhoneInput, this.PlaceInfo.PhoneProperty);
            }
            if (this._BindPlayTime)
            {
                this.BindTextToProperty(this._PlayTimeInput, this.PlaceInfo.PlayTimeProperty);
            }
            if (this._BindIsRefreshCard)
            {
                this.BindProperty(this.PlaceInfo.IsRefreshCardProperty, this.IsRefreshCardChanged, this._IsRefreshCardOnlyWhenChanged);
            }
            if (this._BindIntro)
            {
                this.BindTextToProperty(this._IntroInput, this.PlaceInfo.IntroProperty);
            }
            if (this._BindPlaceName)
            {
                // PlaceName is bound only to Text. No PlaceNameChanged hook exists to react in
                // code.
                this.BindTextToProperty(this._PlaceNameInput, this.PlaceInfo.PlaceNameProperty);
            }
            if (this._BindAudio)
            {
                this.BindProperty(this.PlaceInfo.AudioProperty, this.AudioChanged, this._AudioOnlyWhenChanged);
            }
            if (this._BindIsLove)
            {
                this.BindProperty(this.PlaceInfo.IsLoveProperty, this.IsLoveChanged, this._IsLoveOnlyWhenChanged);
            }
            if (this._BindAddress)
            {
                // The Text half of the Address pair. The callback half was registered earlier in
                // this method, under the same _BindAddress flag.
                this.BindTextToProperty(this._AddressInput, this.PlaceInfo.AddressProperty);
            }
            if (this._BindPhone)
            {
                this.BindProperty(this.PlaceInfo.PhoneProperty, this.PhoneChanged, this._PhoneOnlyWhenChanged);
            }
            if (this._BindLikeNumStr)
            {
                // This is the only LikeNumStr binding. It is shown as text, while the int LikeNum
                // is left unbound.
                this.BindTextToProperty(this._LikeNumStrInput, this.PlaceInfo.LikeNumStrProperty);
            }
            if (this._BindIntro)
            {
                this.BindProperty(this.PlaceInfo.IntroProperty, this.IntroChanged, this._IntroOnlyWhenChanged);
            }
            if (this._BindIsRefreshComment)
            {
                this.BindProperty(this.PlaceInfo.IsRefreshCommentProperty, this.IsRefreshCommentChanged, this._IsRefreshCommentOnlyWhenChanged);
            }
            if (this._BindOpenTime)
            {
                // The Text half of the OpenTime pair. OpenTimeChanged was bound earlier under the
                // same flag.
                this.BindTextToProperty(this._OpenTimeInput, this.PlaceInfo.OpenTimeProperty);
            }
            if (this._BindJsonName)
            {
                // JsonName is bound last, and only through its callback.
                this.BindProperty(this.PlaceInfo.JsonNameProperty, this.JsonNameChanged, this._JsonNameOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// The ...Changed methods are empty extension points that BindProperty calls. Their
        /// parameter type matches the bound property: string for text-like properties and bool for
        /// the flag properties. A subclass overrides only the ones it needs; the rest do nothing.
        /// </summary>
        public virtual void ImageChanged(string arg1)
        {
        }
        
        public virtual void PriceChanged(string arg1)
        {
        }
        
        public virtual void OpenTimeChanged(string arg1)
        {
        }
        
        public virtual void AddressChanged(string arg1)
        {
        }
        
        public virtual void PlayTimeChanged(string arg1)
        {
        }
        
        /// <summary>
        /// The bool hooks receive the RefreshView, IsRefreshCard, IsLove and IsRefreshComment
        /// values. Overriding them is the only way this class lets a view react to those flags.
        /// </summary>
        public virtual void RefreshViewChanged(bool arg1)
        {
        }
        
        public virtual void IsRefreshCardChanged(bool arg1)
        {
        }
        
        public virtual void AudioChanged(string arg1)
        {
        }
        
        public virtual void IsLoveChanged(bool arg1)
        {
        }
        
        public virtual void PhoneChanged(string arg1)
        {
        }
        
        public virtual void IntroChanged(string arg1)
        {
        }
        
        public virtual void IsRefreshCommentChanged(bool arg1)
        {
        }
        
        public virtual void JsonNameChanged(string arg1)
        {
        }
        
        /// <summary>
        /// Each parameterless Execute method builds a new command, sets only Sender to the bound
        /// model, and publishes it on the model's signal. With no model attached, PlaceInfo is null
        /// and the call throws.
        /// </summary>
        public virtual void ExecuteRefreshData()
        {
            this.PlaceInfo.RefreshData.OnNext(new RefreshDataCommand() {
                        Sender = this.PlaceInfo});
        }
        
        public virtual void ExecuteAddLove()
        {
            this.PlaceInfo.AddLove.OnNext(new AddLoveCommand() {
                        Sender = this.PlaceInfo});
        }
        
        public virtual void ExecuteRefreshCards()
        {
            this.PlaceInfo.RefreshCards.OnNext(new RefreshCardsCommand() {
                        Sender = this.PlaceInfo});
        }
        
        public virtual void ExecuteRefreshComments()
        {
            this.PlaceInfo.RefreshComments.OnNext(new RefreshCommentsCommand() {
                        Sender = this.PlaceInfo});
        }
        
        public virtual void ExecuteRefreshCommentSum()
        {
            this.PlaceInfo.RefreshCommentSum.OnNext(new RefreshCommentSumCommand() {
                        Sender = this.PlaceInfo});
        }
        
        /// <summary>
        /// The overloads that take a command overwrite its Sender with the bound model, replacing
        /// any value the caller set, before publishing that same object. Passing null throws a
        /// NullReferenceException at the Sender assignment.
        /// </summary>
        public virtual void ExecuteRefreshData(RefreshDataCommand command)
        {
            command.Sender = this.PlaceInfo;
            this.PlaceInfo.RefreshData.OnNext(command);
        }
        
        public virtual void ExecuteAddLove(AddLoveCommand command)
        {
            command.Sender = this.PlaceInfo;
            this.PlaceInfo.AddLove.OnNext(command);
        }
        
        public virtual void ExecuteRefreshCards(RefreshCardsCommand command)
        {
            command.Sender = this.PlaceInfo;
            this.PlaceInfo.RefreshCards.OnNext(command);
        }
        
        public virtual void ExecuteRefreshComments(RefreshCommentsCommand command)
        {
            command.Sender = this.PlaceInfo;
            this.PlaceInfo.RefreshComments.OnNext(command);
        }
        
        /// <summary>
        /// AddPublicComment has no parameterless overload. Callers pass either a full command or
        /// the string argument.
        /// </summary>
        public virtual void ExecuteAddPublicComment(AddPublicCommentCommand command)
        {
            command.Sender = this.PlaceInfo;
            this.PlaceInfo.AddPublicComment.OnNext(command);
        }
        
        public virtual void ExecuteRefreshCommentSum(RefreshCommentSumCommand command)
        {
            command.Sender = this.PlaceInfo;
            this.PlaceInfo.RefreshCommentSum.OnNext(command);
        }
        
        /// <summary>
        /// Builds the command with both Sender and Argument set. Argument is passed through as
        /// given, including null or an empty string.
        /// </summary>
        public virtual void ExecuteAddPublicComment(string arg)
        {
            this.PlaceInfo.AddPublicComment.OnNext(new AddPublicCommentCommand() {
                        Sender = this.PlaceInfo, Argument = arg});
        }
    }
}
