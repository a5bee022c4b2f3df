using UnityEngine;
using uFrame.Attributes;
using UniRx;
using uFrame.Json;
using uFrame.MVVM;
using TaldeTec;

namespace TaldeTec {
    /// <summary>
    /// Use the OpenMainPlaneEventBase, to add more implementation
    /// </summary>
    public class OpenMainPlaneEvent : OpenMainPlaneEventBase {
        
        /// <summary>
        /// The PlaneType 
        /// </summary>
        public PlaneType PlaneType;
    }
}
