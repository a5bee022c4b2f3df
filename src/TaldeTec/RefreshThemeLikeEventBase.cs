using uFrame.Attributes;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Event with no payload. Its JSON is always an empty object.
    /// </summary>
    public class RefreshThemeLikeEventBase : IJSonSerializable
    {
        /// <summary>
        /// Serialize this instance into a JSON string.
        /// </summary>
        public virtual string Serialize()
        {
            return new JSONClass().ToString();
        }

        /// <summary>
        /// Deserializes JSON into the properties of this instance.
        /// </summary>
        public virtual void Deserialize(string json)
        {
        }
    }
}
