/*
 * Holds one integer PlaceId and converts it to and from JSON with uFrame.Json. Serialize builds an
 * object with a single "PlaceId" entry, and Deserialize reads that same key back.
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
    public class ClickPlaceEventBase : IJSonSerializable {
        private int _PlaceId;
        
        public int PlaceId {
            get {
                return _PlaceId;
            }
            set {
                _PlaceId = value;
            }
        }
        
        public virtual string Serialize() {
            JSONClass jSONClass = new JSONClass();
            jSONClass.Add("PlaceId", new JSONData(this.PlaceId));
            return jSONClass.ToString();
        }
        
        public virtual void Deserialize(string json) {
            JSONNode jSONNode = global::uFrame.Json.JSON.Parse(json);
            // A message without the key leaves PlaceId at its previous value instead of resetting
            // it to 0.
            if ((jSONNode["PlaceId"] != null)) {
                this.PlaceId = jSONNode["PlaceId"].AsInt;
            }
        }
    }
}
