/*
 * Holds one integer PublicPlaceId and converts it to and from JSON with uFrame.Json. Serialize
 * writes a single "PublicPlaceId" entry, and Deserialize parses the text back.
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
    public class ClickPublicPlaceEventBase : IJSonSerializable {
        private int _PublicPlaceId;
        
        public int PublicPlaceId {
            get {
                return _PublicPlaceId;
            }
            set {
                _PublicPlaceId = value;
            }
        }
        
        public virtual string Serialize() {
            JSONClass jSONClass = new JSONClass();
            jSONClass.Add("PublicPlaceId", new JSONData(this.PublicPlaceId));
            return jSONClass.ToString();
        }
        
        public virtual void Deserialize(string json) {
            JSONNode jSONNode = global::uFrame.Json.JSON.Parse(json);
            // The property is set only when the key is present, so a message without it keeps the
            // current id rather than zeroing it.
            if ((jSONNode["PublicPlaceId"] != null)) {
                this.PublicPlaceId = jSONNode["PublicPlaceId"].AsInt;
            }
        }
    }
}
