/*
 * JSON-serializable type with no data. Serialize returns the text of an empty object, and
 * Deserialize ignores its argument, so nothing is carried either way.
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
    public class VoiceEndEventBase : IJSonSerializable {
        
        public virtual string Serialize() {
            JSONClass jSONClass = new JSONClass();
            return jSONClass.ToString();
        }
        
        public virtual void Deserialize(string json) {
        }
    }
}
