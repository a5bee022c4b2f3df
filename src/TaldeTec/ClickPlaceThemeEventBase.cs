using uFrame.Attributes;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// No fields are serialized. Any payload on the derived class does not appear in the JSON.
    /// </summary>
    public class ClickPlaceThemeEventBase : IJSonSerializable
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
