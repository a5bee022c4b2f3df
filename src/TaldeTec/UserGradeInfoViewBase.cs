/*
 * Shows a user's grade record. InitializeViewModel copies the serialized _Content, _TimeDate,
 * _Grade and _Time into a new UserGradeInfoViewModel. Bind then attaches the three string
 * properties to Text elements and the integer Grade to the GradeChanged callback.
 * UserGradeInfoView overrides that callback to forward the grade to the GradeInfoState component.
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
	
	public partial class UserGradeInfoViewBase : uFrame.MVVM.Views.ViewBase
	{
		
		[UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
		public string _Content;
		
		/// <summary>
		/// Optional inspector reference; the GradeInfoState property falls back to EnsureComponent
		/// on this GameObject and caches the result.
		/// </summary>
		[SerializeField]
		private GradeInfoState _GradeInfoState;
		
		[HideInInspector]
		[SerializeField]
		[UFGroup("View Model Properties")]
		public string _TimeDate;
		
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]
		public int _Grade;
		
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public string _Time;
		
		[UFGroup("Time")]
		[SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_Timeinput")]
		protected UnityEngine.UI.Text _TimeInput;
		
		/// <summary>
		/// Passed as BindProperty's onlyWhenChanged argument when binding Grade.
		/// </summary>
		[UFGroup("Grade")]
		[HideInInspector]
		[SerializeField]
		[FormerlySerializedAs("_GradeonlyWhenChanged")]
		protected bool _GradeOnlyWhenChanged;
		
		[SerializeField]
		[UFGroup("TimeDate")]
		[FormerlySerializedAs("_TimeDateinput")]
		[HideInInspector]
		protected UnityEngine.UI.Text _TimeDateInput;
		
		[SerializeField]
		[HideInInspector]
		[UFGroup("Content")]
		[FormerlySerializedAs("_Contentinput")]
		protected UnityEngine.UI.Text _ContentInput;
		
		/// <summary>
		/// Each _Bind flag turns one block of Bind on or off independently.
		/// </summary>
		[HideInInspector]
		[UFToggleGroup("Time")]
		public bool _BindTime = true;
		
		[UFToggleGroup("Grade")]
		[HideInInspector]
		public bool _BindGrade = true;
		
		[UFToggleGroup("TimeDate")]
		[HideInInspector]
		public bool _BindTimeDate = true;
		
		[HideInInspector]
		[UFToggleGroup("Content")]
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
				return typeof(UserGradeInfoViewModel);
			}
		}
		
		/// <summary>
		/// Null before a view model is bound; Bind dereferences it, so Bind must run after a
		/// UserGradeInfoViewModel is attached.
		/// </summary>
		public UserGradeInfoViewModel UserGradeInfo
		{
			get
			{
				return ((UserGradeInfoViewModel)(ViewModelObject));
			}
		}
		
		public virtual GradeInfoState GradeInfoState
		{
			get
			{
				return _GradeInfoState ?? (_GradeInfoState = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<GradeInfoState>(gameObject));
			}
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
		{
			base.InitializeViewModel(model);
			var viewModel = ((UserGradeInfoViewModel)(model));
			viewModel.Content = _Content;
			viewModel.TimeDate = _TimeDate;
			viewModel.Grade = _Grade;
			viewModel.Time = _Time;
		}
		
		public override void Bind()
		{
			base.Bind();
			if (this._BindTime)
			{
				this.BindTextToProperty(_TimeInput, UserGradeInfo.TimeProperty);
			}
			if (this._BindGrade)
			{
				// Grade, an int, goes to a callback rather than a Text element; with the flag
				// cleared, GradeInfoState receives no grade.
				uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, UserGradeInfo.GradeProperty, GradeChanged, _GradeOnlyWhenChanged);
			}
			if (this._BindTimeDate)
			{
				this.BindTextToProperty(_TimeDateInput, UserGradeInfo.TimeDateProperty);
			}
			if (this._BindContent)
			{
				this.BindTextToProperty(_ContentInput, UserGradeInfo.ContentProperty);
			}
		}
		
		/// <summary>
		/// Empty by default; UserGradeInfoView overrides it to pass the grade to
		/// GradeInfoState.SetGrade.
		/// </summary>
		public virtual void GradeChanged(int arg1)
		{
		}
	}
}
