/*
 * Holds one float progress value and converts it to and from a JSON object with a single "Value"
 * key.
 */
using uFrame.Attributes;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;


namespace TaldeTec
{
    public class InitAssetBundlesProgressChangeEventBase : IJSonSerializable
    {
        private float _Value;

        public float Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// Serialize this instance into a JSON string.
        /// </summary>
        public virtual string Serialize()
        {
            var serializeObject = new JSONClass();
            // Only this one key is written, so a round trip through JSON keeps Value and nothing
            // else.
            serializeObject.Add("Value", new JSONData(this.Value));
            return serializeObject.ToString();
        }

        /// <summary>
        /// Deserializes JSON into the properties of this instance.
        /// </summary>
        public virtual void Deserialize(string json)
        {
            var jsonObject = JSON.Parse(json);
            // Value is assigned only when the key is present, so parsing an object without it
            // leaves the current Value, say 0.3, unchanged.
            if (jsonObject["Value"] != null)
            {
                this.Value = jsonObject["Value"].AsFloat;
            }
        }
    }
}
