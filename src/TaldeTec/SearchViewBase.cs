/*
 * Base view for the search screen: it declares SearchViewModel as its model type, seeds the
 * model's two refresh flags from inspector fields, and in Bind routes changes of those flags to
 * the virtual RefreshRecommendChanged and RefreshSearchViewChanged handlers that SearchView
 * overrides. Each binding can be switched off with its _Bind toggle, and each OnlyWhenChanged flag
 * is passed to BindProperty for its property.
 */
namespace TaldeTec
{
    using System;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.Bindings;
    using UnityEngine;
    using UnityEngine.Serialization;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.ViewModels;
    

    public class SearchViewBase : ViewBase
	{
	    
	    [SerializeField,UFGroup("View Model Properties"),HideInInspector]
	    public bool _RefreshSearchView;
	    
	    [SerializeField,UFGroup("View Model Properties"),HideInInspector]
	    public bool _RefreshRecommend;
	    /// <summary>
	    /// FormerlySerializedAs lets Unity load values saved under the name given in the attribute
	    /// into this field.
	    /// </summary>
	    [FormerlySerializedAs("_RefreshRecommendonlyWhenChanged"),SerializeField,UFGroup("RefreshRecommend"),HideInInspector]
	    protected bool _RefreshRecommendOnlyWhenChanged;
	    [FormerlySerializedAs("_RefreshSearchViewonlyWhenChanged"),SerializeField,UFGroup("RefreshSearchView"),HideInInspector]
	    protected bool _RefreshSearchViewOnlyWhenChanged;
		#region View Model
		public override string DefaultIdentifier
		{
			get { return base.DefaultIdentifier;}
		}

		public override Type ViewModelType
		{
			get { return typeof(SearchViewModel);}
		}

		public SearchViewModel Search
		{
			get { return ViewModelObject as SearchViewModel; }
		}

		protected override void InitializeViewModel (ViewModel model)
		{
			base.InitializeViewModel (model);
			var toSearch = model as SearchViewModel;
            toSearch.RefreshSearchView = _RefreshSearchView;
            toSearch.RefreshRecommend = _RefreshRecommend;
		}

		#endregion

		public override void Bind()
		{
		    base.Bind();
			if ((_BindRefreshRecommend)){
                this.BindProperty(Search.RefreshRecommendProperty, RefreshRecommendChanged, _RefreshRecommendOnlyWhenChanged);
			}
			if ((_BindRefreshSearchView)){
                this.BindProperty(Search.RefreshSearchViewProperty, RefreshSearchViewChanged, _RefreshSearchViewOnlyWhenChanged);
			}
		}
		/// <summary>
		/// Empty hooks here; bound handlers receive the new flag value.
		/// </summary>
		public virtual void RefreshRecommendChanged(bool arg1)
		{
		}
		public virtual void RefreshSearchViewChanged(bool arg1)
		{
		}
		/// <summary>
		/// Both toggles default to true, so the two bindings are made unless cleared in the
		/// inspector.
		/// </summary>
		[UFToggleGroup("RefreshRecommend"),HideInInspector]
        public bool _BindRefreshRecommend = true;
		[UFToggleGroup("RefreshSearchView"),HideInInspector]
        public bool _BindRefreshSearchView = true;
	}
	
}
