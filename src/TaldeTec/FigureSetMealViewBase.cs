/*
 * Links a FigureSetMealViewModel to Unity UI through the uFrame MVVM view system.
 * Inspector-serialized fields seed the view model's Intro, IsRefreshView, SetMealType and
 * SetMealId in InitializeViewModel. Bind then subscribes to IsRefreshView and SetMealType changes
 * and binds a Text to Intro, each gated by its own _Bind toggle. The Execute methods push commands
 * onto the view model's RefreshSetMeal and ChooseSetMeal streams, with the view model as sender.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;
using TaldeTec;


namespace TaldeTec {
    public class FigureSetMealViewBase : ViewBase {
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Intro;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public bool _IsRefreshView;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _SetMealType;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _SetMealId;
        [HideInInspector]
        [UFToggleGroup("IsRefreshView")]
        public bool _BindIsRefreshView = true;
        /// <summary>
        /// Passed to BindProperty as its only-when-changed argument for the IsRefreshView binding
        /// in Bind.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_IsRefreshViewonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("IsRefreshView")]
        protected bool _IsRefreshViewOnlyWhenChanged;
        
        /// <summary>
        /// Text component that Bind ties to the Intro property when _BindIntro is set.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_Introinput")]
        [HideInInspector]
        [UFGroup("Intro")]
        protected Text _IntroInput;
        [SerializeField]
        [FormerlySerializedAs("_SetMealTypeonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("SetMealType")]
        protected bool _SetMealTypeOnlyWhenChanged;
        [UFToggleGroup("SetMealType")]
        [HideInInspector]
        public bool _BindSetMealType = true;
        [UFToggleGroup("Intro")]
        [HideInInspector]
        public bool _BindIntro = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override System.Type ViewModelType {
            get {
                return typeof(FigureSetMealViewModel);
            }
        }
        public FigureSetMealViewModel FigureSetMeal {
            get {
                // Casts ViewModelObject on every access, so a bound view model of another type
                // makes this throw.
                return ((FigureSetMealViewModel)(ViewModelObject));
            }
        }
        /// <summary>
        /// Copies the inspector values over the model's Intro, IsRefreshView, SetMealType and
        /// SetMealId, replacing whatever the model held.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var casted = ((FigureSetMealViewModel)(model));
            casted.Intro = this._Intro;
            casted.IsRefreshView = this._IsRefreshView;
            casted.SetMealType = this._SetMealType;
            casted.SetMealId = this._SetMealId;
        }
        public override void Bind() {
            base.Bind();
            // With a toggle off, its binding is never made, so the matching handler is not called
            // from Bind.
            if (this._BindIsRefreshView) {
                this.BindProperty(FigureSetMeal.IsRefreshViewProperty, this.IsRefreshViewChanged, this._IsRefreshViewOnlyWhenChanged);
            }
            if (this._BindSetMealType) {
                this.BindProperty(FigureSetMeal.SetMealTypeProperty, this.SetMealTypeChanged, this._SetMealTypeOnlyWhenChanged);
            }
            if (this._BindIntro) {
                this.BindTextToProperty(_IntroInput, FigureSetMeal.IntroProperty);
            }
        }
        /// <summary>
        /// Empty by default; subclasses override these to react to bound property values.
        /// </summary>
        public virtual void IsRefreshViewChanged(bool arg1) {
        }
        public virtual void SetMealTypeChanged(int arg1) {
        }
        public virtual void ExecuteRefreshSetMeal(RefreshSetMealCommand command) {
            // Overwrites any sender already set on the command before publishing it.
            command.Sender = FigureSetMeal;
            FigureSetMeal.RefreshSetMeal.OnNext(command);
        }
        public virtual void ExecuteChooseSetMeal(ChooseSetMealCommand command) {
            command.Sender = FigureSetMeal;
            FigureSetMeal.ChooseSetMeal.OnNext(command);
        }
        /// <summary>
        /// Builds a fresh command from an int, so ExecuteRefreshSetMeal(3) publishes a
        /// RefreshSetMealCommand whose Argument is 3.
        /// </summary>
        public virtual void ExecuteRefreshSetMeal(int arg) {
            FigureSetMeal.RefreshSetMeal.OnNext(new RefreshSetMealCommand(){ 
                        Sender = this.FigureSetMeal, 
                        Argument = arg});
        }
        /// <summary>
        /// Same as the int refresh overload, but publishes on the ChooseSetMeal stream.
        /// </summary>
        public virtual void ExecuteChooseSetMeal(int arg) {
            FigureSetMeal.ChooseSetMeal.OnNext(new ChooseSetMealCommand(){ 
                        Sender = this.FigureSetMeal, 
                        Argument = arg});
        }
    }
}
