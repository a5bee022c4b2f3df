/*
 * Implements the JSON hooks for an event with no fields.
 */
using uFrame.MVVM;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Json;
using uFrame.MVVM.Services;

namespace TaldeTec
{
public class ShowGuideEventBase :uFrame.MVVM.IJSonSerializable
{

    public virtual string Serialize()
    {
    	// The object stays empty, so Serialize always returns an empty JSON object.
    	var jsonObject = new JSONClass();
		
        return jsonObject.ToString();
    }

    /// <summary>
    /// The input is ignored because there is no field to restore.
    /// </summary>
    public virtual void Deserialize(string json)
    {
    }
}
}
