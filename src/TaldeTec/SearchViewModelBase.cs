/*
 * Holds the search screen's state: two refresh flags that SearchView binds to, and three
 * collections, of which Searchs holds the result row view models. Bind creates every property and
 * collection, so the accessors are usable only after Bind. Read and Write carry the two flags each
 * time and Searchs only when the stream is deep; HistoryItems and Recommends are neither written
 * nor read. FillProperties reports all five members to the framework.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using TaldeTec.ViewModels;
    using UniRx;

    public class SearchViewModelBase : ViewModel
	{
	    
	    private P<bool> _RefreshSearchViewProperty;
	    
	    private P<bool> _RefreshRecommendProperty;
	    /// <summary>
	    /// Declared and created in Bind but not serialized in Read or Write.
	    /// </summary>
	    private ModelCollection<string> _HistoryItems;

		private ModelCollection<string> _Recommends;
		private ModelCollection<SearchItemViewModel> _Searchs;
        [InspectorField("RefreshSearchView"), Input]
	    public virtual P<bool> RefreshSearchViewProperty
	    {
	        get { return _RefreshSearchViewProperty; }
	        set { _RefreshSearchViewProperty = value; }
	    }
        [InspectorField("RefreshRecommend"), Input]
	    public virtual P<bool> RefreshRecommendProperty
	    {
	        get { return _RefreshRecommendProperty; }
	        set { _RefreshRecommendProperty = value; }
	    }
        /// <summary>
        /// Plain bool access through RefreshSearchViewProperty.Value; the view binds to that
        /// property.
        /// </summary>
        [InspectorField("RefreshSearchView")]
        public virtual bool RefreshSearchView
        {
            get { return RefreshSearchViewProperty.Value; }
            set { RefreshSearchViewProperty.Value = value; }
        }
        [InspectorField("RefreshRecommend")]
        public virtual bool RefreshRecommend
        {
            get { return RefreshRecommendProperty.Value; }
            set { RefreshRecommendProperty.Value = value; }
        }
		public virtual ModelCollection<string> HistoryItems
		{
			get { return _HistoryItems; }
			set { _HistoryItems = value; }
		}
		public virtual ModelCollection<string> Recommends
		{
			get { return _Recommends; }
			set { _Recommends = value; }
		}
		public virtual ModelCollection<SearchItemViewModel> Searchs
		{
			get { return _Searchs; }
			set { _Searchs = value; }
		}
		public SearchViewModelBase(IEventAggregator aggregator) : 
				base(aggregator) {
		}
		public override void Bind()
		{
		    base.Bind();
		    // Every backing field is created here; before Bind the bool accessors would
		    // dereference a null property.
		    _RefreshSearchViewProperty = new P<bool>(this, "RefreshSearchView");
		    _RefreshRecommendProperty = new P<bool>(this, "RefreshRecommend");
			_HistoryItems = new ModelCollection<string>(this, "HistoryItems");
			_Recommends = new ModelCollection<string>(this, "Recommends");
			_Searchs = new ModelCollection<SearchItemViewModel>(this, "Searchs");
		}
		
		public override void Read(ISerializerStream stream)
		{
		    base.Read(stream);
            RefreshSearchView = stream.DeserializeBool("RefreshSearchView");
            RefreshRecommend = stream.DeserializeBool("RefreshRecommend");
			// Searchs is cleared before adding, so reading into a populated model replaces rather
			// than appends.
			if (stream.DeepSerialize) {
				Searchs.Clear();
				Searchs.AddRange(stream.DeserializeObjectArray<SearchItemViewModel>("Searchs"));
			}
		}
		
		
		public override void Write(ISerializerStream stream)
		{
		    base.Write(stream);
            stream.SerializeBool("RefreshSearchView", RefreshSearchView);
            stream.SerializeBool("RefreshRecommend", RefreshRecommend);

			// The key "Searchs" must match the one Read uses.
			if (stream.DeepSerialize) {
				stream.SerializeArray<SearchItemViewModel>("Searchs", Searchs);
			}
		}

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
		    base.FillProperties(list);
		    // The second flag is set only for Searchs, the one collection of view models; the
		    // third is set for all three collections and for neither bool property.
		    list.Add(new ViewModelPropertyInfo(_RefreshSearchViewProperty, false, false, false, false));
		    list.Add(new ViewModelPropertyInfo(_RefreshRecommendProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_HistoryItems, false, true, false, false));
			list.Add(new ViewModelPropertyInfo(_Recommends, false, true, false, false));
			list.Add(new ViewModelPropertyInfo(_Searchs, true, true, false, false));
		}
		
	}
}
