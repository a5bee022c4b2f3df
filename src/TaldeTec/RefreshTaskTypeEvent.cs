/*
 * A field-less event. Serialize in the generated base returns the string form of a new, empty JSON
 * class, and Deserialize accepts any string without reading it.
 */
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;

namespace TaldeTec {
	public class RefreshTaskTypeEvent : RefreshTaskTypeEventBase {

	}

	/// <summary>
	///  Generated Base Class for RefreshTaskTypeEvent
	/// </summary>
	public class RefreshTaskTypeEventBase : IJSonSerializable {


		public virtual string Serialize() {
			uFrame.Json.JSONClass json = new uFrame.Json.JSONClass();
			return json.ToString();
		}

		public virtual void Deserialize(string json) {
		}
	}
}
