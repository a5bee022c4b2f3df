/*
 * An event base with no data: Serialize always returns the text of an empty JSON object, and
 * Deserialize ignores its input.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Json;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class NewMessageEventBase : IJSonSerializable
    {
        public virtual string Serialize()
        {
            JSONClass serializeData = new JSONClass();
            return serializeData.ToString();
        }

        public virtual void Deserialize(string json)
        {
        }
    }
}
