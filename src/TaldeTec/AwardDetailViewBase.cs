/*
 * Connects an award-detail screen to its AwardDetailViewModel. Serialized fields supply the view
 * model's starting values in InitializeViewModel. Bind then wires each enabled property to a UI
 * Text, a Toggle, a change callback or a child-view collection. Change callbacks and collection
 * hooks are empty virtuals here and are filled in by AwardDetailView, which for instance requests
 * the award and its hint again whenever AwardId changes. The Execute methods send commands back by
 * pushing them into the view model's command signals, each tagged with the view model as Sender.
 */
namespace TaldeTec
{
	using System;
	using TaldeTec;
	using UnityEngine;
	using UnityEngine.Serialization;
	using UnityEngine.UI;
	using uFrame.MVVM;
	using uFrame.MVVM.Attributes;
	using uFrame.MVVM.Bindings;
	using uFrame.MVVM.ViewModels;
	
	public partial class AwardDetailViewBase : uFrame.MVVM.Views.ViewBase
	{
		
		/// <summary>
		/// Seed value that InitializeViewModel copies into the view model's AwardGrade;
		/// AwardDetailView.SetData writes here while no view model is attached yet.
		/// </summary>
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public string _AwardGrade;
		
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public int _AwardId;
		
		[SerializeField]
		private AwardDetailIcon _AwardDetailIcon;
		
		[SerializeField]
		private AwardParameterItem _AwardParameterItem;
		
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public bool _UserAwardHint;
		
		[SerializeField]
		[HideInInspector]
		[UFGroup("View Model Properties")]
		public string _AwardName;
		
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public string _AwardExplain;
		
		[HideInInspector]
		[SerializeField]
		[UFGroup("View Model Properties")]
		public UnityEngine.Texture2D _AwardDetailImage;
		
		/// <summary>
		/// Passed as the onlyWhenChanged argument when binding AwardId, the same pattern used for
		/// UserAwardHint and AwardDetailImage.
		/// </summary>
		[SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_AwardIdonlyWhenChanged")]
		[UFGroup("AwardId")]
		protected bool _AwardIdOnlyWhenChanged;
		
		/// <summary>
		/// Transform handed to BindToViewCollection as the parent for AwardParameters child views,
		/// together with the view-first flag below.
		/// </summary>
		[SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_AwardParametersparent")]
		[UFGroup("AwardParameters")]
		protected UnityEngine.Transform _AwardParametersParent;
		
		[SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_AwardParametersviewFirst")]
		[UFGroup("AwardParameters")]
		protected bool _AwardParametersViewFirst;
		
		[SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_AwardExplaininput")]
		[UFGroup("AwardExplain")]
		protected UnityEngine.UI.Text _AwardExplainInput;
		
		[SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_UserAwardHintonlyWhenChanged")]
		[UFGroup("UserAwardHint")]
		protected bool _UserAwardHintOnlyWhenChanged;
		
		[SerializeField]
		[FormerlySerializedAs("_AwardNameinput")]
		[UFGroup("AwardName")]
		[HideInInspector]
		protected UnityEngine.UI.Text _AwardNameInput;
		
		[SerializeField]
		[FormerlySerializedAs("_UserAwardHinttoggle")]
		[UFGroup("UserAwardHint")]
		[HideInInspector]
		protected UnityEngine.UI.Toggle _UserAwardHintToggle;
		
		[SerializeField]
		[FormerlySerializedAs("_AwardDetailImageonlyWhenChanged")]
		[UFGroup("AwardDetailImage")]
		[HideInInspector]
		protected bool _AwardDetailImageOnlyWhenChanged;
		
		[SerializeField]
		[UFGroup("AwardGrade")]
		[FormerlySerializedAs("_AwardGradeinput")]
		[HideInInspector]
		protected UnityEngine.UI.Text _AwardGradeInput;
		
		/// <summary>
		/// Each _Bind flag enables one block in Bind; clearing it leaves that property unbound, so
		/// neither its UI element nor its callback follows the view model.
		/// </summary>
		[UFToggleGroup("AwardId")]
		[HideInInspector]
		public bool _BindAwardId = true;
		
		[UFToggleGroup("AwardParameters")]
		[HideInInspector]
		public bool _BindAwardParameters = true;
		
		[UFToggleGroup("AwardExplain")]
		[HideInInspector]
		public bool _BindAwardExplain = true;
		
		[UFToggleGroup("UserAwardHint")]
		[HideInInspector]
		public bool _BindUserAwardHint = true;
		
		[UFToggleGroup("AwardName")]
		[HideInInspector]
		public bool _BindAwardName = true;
		
		[UFToggleGroup("AwardDetailImage")]
		[HideInInspector]
		public bool _BindAwardDetailImage = true;
		
		[UFToggleGroup("AwardGrade")]
		[HideInInspector]
		public bool _BindAwardGrade = true;
		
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
				return typeof(AwardDetailViewModel);
			}
		}
		
		/// <summary>
		/// Direct cast of the bound view model: it is null before any view model is attached, which
		/// is what SetData checks for, and throws InvalidCastException if a different type is
		/// bound.
		/// </summary>
		public AwardDetailViewModel AwardDetail
		{
			get
			{
				return ((AwardDetailViewModel)(ViewModelObject));
			}
		}
		
		/// <summary>
		/// Uses the serialized reference when set; otherwise EnsureComponent obtains an
		/// AwardDetailIcon on this GameObject, and the result is cached in the field.
		/// </summary>
		public virtual AwardDetailIcon AwardDetailIcon
		{
			get
			{
				return _AwardDetailIcon ?? (_AwardDetailIcon = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<AwardDetailIcon>(gameObject));
			}
		}
		
		public virtual AwardParameterItem AwardParameterItem
		{
			get
			{
				return _AwardParameterItem ?? (_AwardParameterItem = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<AwardParameterItem>(gameObject));
			}
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
		{
			base.InitializeViewModel(model);
			// Pushes the serialized values into the new view model, so data written through
			// SetData before binding becomes the view model's starting state.
			var viewModel = ((AwardDetailViewModel)(model));
			viewModel.AwardGrade = _AwardGrade;
			viewModel.AwardId = _AwardId;
			viewModel.UserAwardHint = _UserAwardHint;
			viewModel.AwardName = _AwardName;
			viewModel.AwardExplain = _AwardExplain;
			viewModel.AwardDetailImage = _AwardDetailImage;
		}
		
		public override void Bind()
		{
			base.Bind();
			if (this._BindAwardId)
			{
				uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, AwardDetail.AwardIdProperty, AwardIdChanged, _AwardIdOnlyWhenChanged);
			}
			if (this._BindAwardParameters)
			{
				// Hands the create, added and removed hooks to uFrame's collection binding for
				// AwardParameters, along with the parent transform and the view-first flag.
				this.BindToViewCollection<TaldeTec.AwardParameterViewModel>(AwardDetail.AwardParameters, AwardParametersCreateView, AwardParametersAdded, AwardParametersRemoved, _AwardParametersParent, _AwardParametersViewFirst);
			}
			if (this._BindAwardExplain)
			{
				this.BindTextToProperty(_AwardExplainInput, AwardDetail.AwardExplainProperty);
			}
			if (this._BindUserAwardHint)
			{
				// _BindUserAwardHint gates two bindings on the same property: this change callback
				// and, further down, the toggle binding.
				uFrame.MVVM.Bindings.ViewBindings.BindProperty<bool>(this, AwardDetail.UserAwardHintProperty, UserAwardHintChanged, _UserAwardHintOnlyWhenChanged);
			}
			if (this._BindAwardName)
			{
				this.BindTextToProperty(_AwardNameInput, AwardDetail.AwardNameProperty);
			}
			if (this._BindUserAwardHint)
			{
				this.BindToggleToProperty(_UserAwardHintToggle, AwardDetail.UserAwardHintProperty);
			}
			if (this._BindAwardDetailImage)
			{
				uFrame.MVVM.Bindings.ViewBindings.BindProperty<UnityEngine.Texture2D>(this, AwardDetail.AwardDetailImageProperty, AwardDetailImageChanged, _AwardDetailImageOnlyWhenChanged);
			}
			if (this._BindAwardGrade)
			{
				this.BindTextToProperty(_AwardGradeInput, AwardDetail.AwardGradeProperty);
			}
		}
		
		public virtual void AwardIdChanged(int arg1)
		{
		}
		
		public virtual uFrame.MVVM.Views.ViewBase AwardParametersCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
		{
			// By default this asks uFrame to instantiate a view for the item's view model;
			// AwardDetailView overrides it to clone the AwardParameterItem object instead.
			return this.InstantiateView(viewModel);
		}
		
		public virtual void AwardParametersAdded(uFrame.MVVM.Views.ViewBase view)
		{
		}
		
		public virtual void AwardParametersRemoved(uFrame.MVVM.Views.ViewBase view)
		{
		}
		
		public virtual void UserAwardHintChanged(bool arg1)
		{
		}
		
		public virtual void AwardDetailImageChanged(UnityEngine.Texture2D arg1)
		{
		}
		
		/// <summary>
		/// Each parameterless Execute method creates a fresh command with Sender set to the current
		/// view model and emits it on the matching command signal; calling one before a view model
		/// is bound throws a NullReferenceException.
		/// </summary>
		public virtual void ExecuteRefreshAward()
		{
			this.AwardDetail.RefreshAward.OnNext(new RefreshAwardCommand() { Sender = AwardDetail});
		}
		
		public virtual void ExecuteDeleteAwardHint()
		{
			this.AwardDetail.DeleteAwardHint.OnNext(new DeleteAwardHintCommand() { Sender = AwardDetail});
		}
		
		public virtual void ExecuteGetAwardHint()
		{
			this.AwardDetail.GetAwardHint.OnNext(new GetAwardHintCommand() { Sender = AwardDetail});
		}
		
		public virtual void ExecuteAddAwardHint()
		{
			this.AwardDetail.AddAwardHint.OnNext(new AddAwardHintCommand() { Sender = AwardDetail});
		}
		
		/// <summary>
		/// The overloads that take a command always overwrite its Sender with this view's view
		/// model before emitting it.
		/// </summary>
		public virtual void ExecuteRefreshAward(RefreshAwardCommand command)
		{
			command.Sender = AwardDetail;
			this.AwardDetail.RefreshAward.OnNext(command);
		}
		
		public virtual void ExecuteDeleteAwardHint(DeleteAwardHintCommand command)
		{
			command.Sender = AwardDetail;
			this.AwardDetail.DeleteAwardHint.OnNext(command);
		}
		
		public virtual void ExecuteGetAwardHint(GetAwardHintCommand command)
		{
			command.Sender = AwardDetail;
			this.AwardDetail.GetAwardHint.OnNext(command);
		}
		
		public virtual void ExecuteAddAwardHint(AddAwardHintCommand command)
		{
			command.Sender = AwardDetail;
			this.AwardDetail.AddAwardHint.OnNext(command);
		}
	}
}
