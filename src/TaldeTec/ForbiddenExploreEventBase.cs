/*
 * Carries one flag, Forbidden, and converts it to and from a JSON object with the uFrame JSON
 * classes.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
namespace TaldeTec
{
    public class ForbiddenExploreEventBase : IJSonSerializable
    {
        private bool _Forbidden;
        public bool Forbidden
        {
            get { return _Forbidden; }
            set
            {
                
                _Forbidden = value;
            }
        }
        public virtual string Serialize()
        {
            var jsonObject = new uFrame.Json.JSONClass();
            // Writes the flag under the same key that Deserialize reads.
            jsonObject.Add("Forbidden", new uFrame.Json.JSONData(this.Forbidden));
            return jsonObject.ToString();
        }
        public virtual void Deserialize(string json)
        {
            var jsonObject = uFrame.Json.JSON.Parse(json);
            // A missing Forbidden key leaves the current value unchanged.
            if (jsonObject["Forbidden"] != null)
            {
                Forbidden = jsonObject["Forbidden"].AsBool;
            }
        }
    }
}
