/*
 * Holds one integer PlaceListId and converts it to and from JSON with uFrame.Json. Serialize
 * writes a single "PlaceListId" entry, and Deserialize reads that key back.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using TaldeTec;
using uFrame.Json;
namespace TaldeTec {
    public class ClickPlaceListEventBase : IJSonSerializable {
        private int _PlaceListId;
        
        public int PlaceListId {
            get {
                return _PlaceListId;
            }
            set {
                _PlaceListId = value;
            }
        }
        
        public virtual string Serialize() {
            JSONClass jSONClass = new JSONClass();
            jSONClass.Add("PlaceListId", new JSONData(this.PlaceListId));
            return jSONClass.ToString();
        }
        
        public virtual void Deserialize(string json) {
            JSONNode jSONNode = global::uFrame.Json.JSON.Parse(json);
            // When the key is absent, PlaceListId keeps whatever value it already had; for
            // example, an empty object leaves 4 as 4.
            if ((jSONNode["PlaceListId"] != null)) {
                this.PlaceListId = jSONNode["PlaceListId"].AsInt;
            }
        }
    }
}
