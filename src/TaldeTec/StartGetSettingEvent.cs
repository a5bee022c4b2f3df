/*
 * A signal-only event with no fields; its generated base serializes it as a new, empty JSON class,
 * and Deserialize does not read the string it is given.
 */
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;

namespace TaldeTec {
	public class StartGetSettingEvent : StartGetSettingEventBase {

	}

	/// <summary>
	///  Generated Base Class for StartGetSettingEvent
	/// </summary>
	public class StartGetSettingEventBase : IJSonSerializable {


		public virtual string Serialize() {
			uFrame.Json.JSONClass json = new uFrame.Json.JSONClass();
			return json.ToString();
		}

		public virtual void Deserialize(string json) {
		}
	}
}
