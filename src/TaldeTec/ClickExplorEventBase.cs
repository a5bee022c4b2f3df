using uFrame.Attributes;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Empty serialization. The PlaceId and RouteId on the derived class are not written to JSON.
    /// </summary>
    public class ClickExplorEventBase : IJSonSerializable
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
