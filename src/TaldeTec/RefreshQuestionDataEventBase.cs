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
	/// Event payload with no fields; it always serializes to an empty JSON object and
	/// deserialization reads nothing.
	/// </summary>
	public  class RefreshQuestionDataEventBase : uFrame.MVVM.IJSonSerializable
	{
		/// <summary>
		/// Serializes this object instance
		/// </summary>
		public virtual string Serialize()
		{
			// An empty JSONClass, so the output holds no data.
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
		
	}
	
}
