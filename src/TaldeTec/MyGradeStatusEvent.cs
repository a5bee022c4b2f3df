/*
 * An event carrying a MyGradeTop value. Its generated base serializes only a new, empty JSON
 * class, so that field is not written, and Deserialize ignores its input.
 */
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;

namespace TaldeTec {
	public class MyGradeStatusEvent : MyGradeStatusEventBase {
		public MyGradeTop MyGradeTop;
	}

	/// <summary>
	///  Generated Base Class for MyGradeStatusEvent
	/// </summary>
	public class MyGradeStatusEventBase : IJSonSerializable {


		public virtual string Serialize() {
			uFrame.Json.JSONClass json = new uFrame.Json.JSONClass();
			return json.ToString();
		}

		public virtual void Deserialize(string json) {
		}
	}
}
