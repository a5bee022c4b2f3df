using UnityEngine;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Json;
using TaldeTec;

namespace TaldeTec {
    /// <summary>
    /// Use the generate event command
    /// </summary>
    public class OpenMainPlaneEventBase : IJSonSerializable {
        
        /// <summary>
        /// Serialize the event into a json byte array for binary
        /// protocols
        /// </summary>
        public virtual string Serialize() {
            // Serialize always returns an empty JSON object and Deserialize ignores its input, so
            // PlaneType from the subclass is not carried when serialized.
            var jsonObject = new JSONClass();
            return jsonObject.ToString();
        }
        
        /// <summary>
        /// Deserialize the event
        /// </summary>
        public virtual void Deserialize(string json) {
        }
    }
}
