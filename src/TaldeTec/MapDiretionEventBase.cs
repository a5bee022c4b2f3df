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
    /// <summary>
    /// Event with no payload. Serialize gives an empty JSON object, and Deserialize reads nothing.
    /// </summary>
    public class MapDiretionEventBase : IJSonSerializable {
        
        public virtual string Serialize() {
            JSONClass jSONClass = new JSONClass();
            return jSONClass.ToString();
        }
        
        public virtual void Deserialize(string json) {
        }
    }
}
