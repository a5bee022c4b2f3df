/*
 * Displays one award parameter: InitializeViewModel copies the serialized _Title and _Content into
 * a new AwardParameterViewModel, and Bind attaches each enabled property to its Text element.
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
	
	public partial class AwardParameterViewBase : uFrame.MVVM.Views.ViewBase
	{
		
		[UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
		public string _Title;
		
		[HideInInspector]
		[UFGroup("View Model Properties")]
		[SerializeField]
		public string _Content;
		
		[UFGroup("Title")]
		[SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_Titleinput")]
		protected UnityEngine.UI.Text _TitleInput;
		
		[SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_Contentinput")]
		[UFGroup("Content")]
		protected UnityEngine.UI.Text _ContentInput;
		
		[UFToggleGroup("Title")]
		[HideInInspector]
		public bool _BindTitle = true;
		
		[UFToggleGroup("Content")]
		[HideInInspector]
		public bool _BindContent = true;
		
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
				return typeof(AwardParameterViewModel);
			}
		}
		
		/// <summary>
		/// Null until a view model is bound; a view model of another type makes the cast throw.
		/// </summary>
		public AwardParameterViewModel AwardParameter
		{
			get
			{
				return ((AwardParameterViewModel)(ViewModelObject));
			}
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
		{
			base.InitializeViewModel(model);
			// The cast assumes this view is only given an AwardParameterViewModel, as
			// ViewModelType declares.
			var viewModel = ((AwardParameterViewModel)(model));
			viewModel.Title = _Title;
			viewModel.Content = _Content;
		}
		
		public override void Bind()
		{
			base.Bind();
			// Each flag is independent, so clearing one leaves the other binding in place.
			if (this._BindTitle)
			{
				this.BindTextToProperty(_TitleInput, AwardParameter.TitleProperty);
			}
			if (this._BindContent)
			{
				this.BindTextToProperty(_ContentInput, AwardParameter.ContentProperty);
			}
		}
	}
}
