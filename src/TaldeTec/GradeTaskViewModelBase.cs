/*
 * Holds the state of a grade task screen as two collections of child view models, grade task items
 * and place detail entries, plus one parameterless command signal. Bind creates the signal and
 * both collections, so it must run before anything uses them. Read and Write carry the collections
 * only when the stream is in deep mode, and a read replaces the current contents.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using TaldeTec;

namespace TaldeTec {
    public class GradeTaskViewModelBase : ViewModel {
        
		/// <summary>
		/// Child view model collections. Bind creates them with names that match their stream keys.
		/// </summary>
		private ModelCollection<GradeTaskItemViewModel> _GradeTaskItems;
		private ModelCollection<PublicPlaceDetailInfoViewModel> _PublicPlaceDetailInfo;
		private Signal<GetGradeTaskCommand> _GetGradeTask;
		
	    public GradeTaskViewModelBase (uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) {
	    }
	
	    public virtual ModelCollection<GradeTaskItemViewModel> GradeTaskItems {
	        get { return _GradeTaskItems; }
	        set { _GradeTaskItems = value; }
	    }
	    
	    public virtual ModelCollection<PublicPlaceDetailInfoViewModel> PublicPlaceDetailInfo {
	        get { return _PublicPlaceDetailInfo; }
	        set { _PublicPlaceDetailInfo = value; }
	    }
	    
	    public virtual Signal<GetGradeTaskCommand> GetGradeTask {
	        get { return _GetGradeTask; }
	        set { _GetGradeTask = value; }
	    }
	
	    public override void Bind() {
			base.Bind();
			GetGradeTask = new Signal<GetGradeTaskCommand>(this);
			_GradeTaskItems = new ModelCollection<GradeTaskItemViewModel>(this, "GradeTaskItems");
			_PublicPlaceDetailInfo = new ModelCollection<PublicPlaceDetailInfoViewModel>(this, "PublicPlaceDetailInfo");
	    }
	
		public virtual void ExecuteGetGradeTask() {
		    GetGradeTask.OnNext(new GetGradeTaskCommand());
		}
		
	    /// <summary>
	    /// Each collection is rebuilt only when DeepSerialize is set; otherwise its current items
	    /// are left as they are.
	    /// </summary>
	    public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
		    base.Read(stream);
			if (stream.DeepSerialize) {
	            // Clearing first makes the read a replacement: loading two items into a collection
	            // of five leaves two, not seven.
	            GradeTaskItems.Clear();
	            GradeTaskItems.AddRange(stream.DeserializeObjectArray<GradeTaskItemViewModel>("GradeTaskItems"));
			}
			if (stream.DeepSerialize) {
	            PublicPlaceDetailInfo.Clear();
	            PublicPlaceDetailInfo.AddRange(stream.DeserializeObjectArray<PublicPlaceDetailInfoViewModel>("PublicPlaceDetailInfo"));
			}
		}
	
	    /// <summary>
	    /// Matches Read: without DeepSerialize neither collection is written, so a shallow stream
	    /// holds no child view models.
	    /// </summary>
	    public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
		    base.Write(stream);
			if (stream.DeepSerialize) {
				stream.SerializeArray<GradeTaskItemViewModel>("GradeTaskItems", GradeTaskItems);
			}
			if (stream.DeepSerialize) {
				stream.SerializeArray<PublicPlaceDetailInfoViewModel>("PublicPlaceDetailInfo", PublicPlaceDetailInfo);
			}
		}
		
	    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
	        base.FillCommands(list);
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetGradeTask",GetGradeTask){ ParameterType = typeof(void) });
	    }
	
		/// <summary>
		/// Both collections are added with their first two flags true, unlike the scalar properties
		/// of the item view model.
		/// </summary>
		protected override void FillProperties (System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
	        base.FillProperties(list);
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_GradeTaskItems, true, true, false, false));
	        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PublicPlaceDetailInfo, true, true, false, false));
		}
    }
}
