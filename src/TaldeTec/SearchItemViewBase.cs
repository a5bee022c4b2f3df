/*
 * Base view for a search-result row: it names SearchItemViewModel as its model type, exposes the
 * bound model as SearchItem, and seeds a new model from three inspector-serialized fields.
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
    using TaldeTec.ViewModels;
    
	public class SearchItemViewBase : ViewBase
	{
	    [HideInInspector, UFGroup("View Model Properties"),SerializeField]
	    public int _PlcaeId;
	    [SerializeField, HideInInspector,UFGroup("View Model Properties")]
	    public int _PlaceType;
	    [SerializeField ,UFGroup("View Model Properties"),HideInInspector]
	    public string _Name;
	    
		#region View Model
		public override string DefaultIdentifier
		{
			get { return base.DefaultIdentifier;}
		}

		public override Type ViewModelType
		{
			get { return typeof(SearchItemViewModel);}
		}

		public SearchItemViewModel SearchItem
		{
			get { return ViewModelObject as SearchItemViewModel; }
		}

		/// <summary>
		/// Copies the inspector values into the new model after base setup; the model must be a
		/// SearchItemViewModel, because the as-cast otherwise yields null and the first assignment
		/// fails.
		/// </summary>
		protected override void InitializeViewModel (ViewModel model)
		{
			base.InitializeViewModel (model);
			var toSearchItem = model as SearchItemViewModel;
			toSearchItem.PlcaeId = _PlcaeId;
			toSearchItem.PlaceType = _PlaceType;
			toSearchItem.Name = _Name;
		}

		#endregion

		public override void Bind()
		{
            base.Bind();
		}

		
	}
	
}
