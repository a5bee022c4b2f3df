/*
 * Holds the award id for an exchange action: the serialized _AwardId seeds
 * ExchangeAwardViewModel.AwardId, and ExecuteAddUserAward emits an AddUserAward command with that
 * view model as Sender.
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
	
	public partial class ExchangeAwardViewBase : uFrame.MVVM.Views.ViewBase
	{
		
		[UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
		public int _AwardId;
		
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
				return typeof(ExchangeAwardViewModel);
			}
		}
		
		public ExchangeAwardViewModel ExchangeAward
		{
			get
			{
				return ((ExchangeAwardViewModel)(ViewModelObject));
			}
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
		{
			base.InitializeViewModel(model);
			var viewModel = ((ExchangeAwardViewModel)(model));
			viewModel.AwardId = _AwardId;
		}
		
		/// <summary>
		/// No properties are bound; this view only sends commands.
		/// </summary>
		public override void Bind()
		{
			base.Bind();
		}
		
		public virtual void ExecuteAddUserAward()
		{
			this.ExchangeAward.AddUserAward.OnNext(new AddUserAwardCommand() { Sender = ExchangeAward});
		}
		
		/// <summary>
		/// The command's Sender is overwritten with the current view model before emission, so any
		/// Sender set by the caller is lost.
		/// </summary>
		public virtual void ExecuteAddUserAward(AddUserAwardCommand command)
		{
			command.Sender = ExchangeAward;
			this.ExchangeAward.AddUserAward.OnNext(command);
		}
	}
}
