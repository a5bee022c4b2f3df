/*
 * An event carrying a MyGradeTop summary plus lists of award exchange items and grade records. The
 * generated base serializes only a new, empty JSON class, so none of these fields is written, and
 * Deserialize ignores its input.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;

namespace TaldeTec {
	public class RefreshMyGradeContentEvent : RefreshMyGradeContentEventBase {
		public MyGradeTop MyGradeTop;
		public List<TaldeTec.ExchangeItemDto> Awards;
		public List<TaldeTec.GradeRecordDto> GradeRecords;
	}

	/// <summary>
	///  Generated Base Class for RefreshMyGradeContentEvent
	/// </summary>
	public class RefreshMyGradeContentEventBase : IJSonSerializable {


		public virtual string Serialize() {
			uFrame.Json.JSONClass json = new uFrame.Json.JSONClass();
			return json.ToString();
		}

		public virtual void Deserialize(string json) {
		}
	}
}
