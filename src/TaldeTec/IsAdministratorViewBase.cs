/*
 * Tracks whether the current user is an administrator. The serialized flag seeds the view model,
 * and Bind routes IsAdministratorProperty changes to IsAdministratorChanged.
 * ExecuteGetAdministrator emits a GetAdministrator command. IsAdministratorView sends that command
 * after binding and forwards each value it receives to the CheckQRCode component.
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
	
	public partial class IsAdministratorViewBase : uFrame.MVVM.Views.ViewBase
	{
		
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]
		public bool _IsAdministrator;
		
		/// <summary>
		/// Optional inspector reference; when it is unset, the CheckQRCode property obtains the
		/// component on this GameObject through EnsureComponent.
		/// </summary>
		[SerializeField]
		private CheckQRCode _CheckQRCode;
		
		/// <summary>
		/// Passed as BindProperty's onlyWhenChanged argument for IsAdministrator.
		/// </summary>
		[SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_IsAdministratoronlyWhenChanged")]
		[UFGroup("IsAdministrator")]
		protected bool _IsAdministratorOnlyWhenChanged;
		
		[HideInInspector]
		[UFToggleGroup("IsAdministrator")]
		public bool _BindIsAdministrator = true;
		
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
				return typeof(IsAdministratorViewModel);
			}
		}
		
		public IsAdministratorViewModel IsAdministrator
		{
			get
			{
				return ((IsAdministratorViewModel)(ViewModelObject));
			}
		}
		
		public virtual CheckQRCode CheckQRCode
		{
			get
			{
				return _CheckQRCode ?? (_CheckQRCode = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<CheckQRCode>(gameObject));
			}
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
		{
			base.InitializeViewModel(model);
			var viewModel = ((IsAdministratorViewModel)(model));
			viewModel.IsAdministrator = _IsAdministrator;
		}
		
		public override void Bind()
		{
			base.Bind();
			if (this._BindIsAdministrator)
			{
				// With _BindIsAdministrator cleared, IsAdministratorChanged never runs from the
				// property, so CheckQRCode gets no updates.
				uFrame.MVVM.Bindings.ViewBindings.BindProperty<bool>(this, IsAdministrator.IsAdministratorProperty, IsAdministratorChanged, _IsAdministratorOnlyWhenChanged);
			}
		}
		
		public virtual void IsAdministratorChanged(bool arg1)
		{
		}
		
		public virtual void ExecuteGetAdministrator()
		{
			this.IsAdministrator.GetAdministrator.OnNext(new GetAdministratorCommand() { Sender = IsAdministrator});
		}
		
		/// <summary>
		/// Sender is always replaced with this view's view model.
		/// </summary>
		public virtual void ExecuteGetAdministrator(GetAdministratorCommand command)
		{
			command.Sender = IsAdministrator;
			this.IsAdministrator.GetAdministrator.OnNext(command);
		}
	}
}
