using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.Json;
using TaldeTec;
using UniRx;
using uFrame.MVVM;

namespace TaldeTec
{
	/// <summary>
	/// Carries its ExploreItems only in memory; Serialize writes none of them and Deserialize reads
	/// nothing.
	/// </summary>
	public  class RefreshExploresBase : uFrame.MVVM.IJSonSerializable
	{
		/// <summary>
		/// Null until it is set; this class never fills it.
		/// </summary>
		private System.Collections.Generic.List<ExploreItemViewModel> _ExploreItems;
		
		/// <summary>
		/// Serializes this object instance
		/// </summary>
		public virtual string Serialize()
		{
			var json = new uFrame.Json.JSONClass();
            return json.ToString();
        }
		
		/// <summary>
		/// Deserializes this event instance
		/// </summary>
		/// <param name="json">A JSON string used for the deserialization.</param>
		public virtual void Deserialize(string json)
		{
		}
		
		public System.Collections.Generic.List<ExploreItemViewModel> ExploreItems
		{
			get
			{
				return _ExploreItems;
			}
			set
			{
				_ExploreItems = value;
			}
		}
	}
	
}
