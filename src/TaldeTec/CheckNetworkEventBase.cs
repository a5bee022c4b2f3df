/*
 * Carries an IsOK flag and converts it to and from a one-key JSON object through uFrame.Json.
 */
using System;
using uFrame.MVVM;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Json;
using uFrame.MVVM.Services;

namespace TaldeTec
{
public class CheckNetworkEventBase :uFrame.MVVM.IJSonSerializable
{
    private Boolean _IsOK;
    public Boolean IsOK
    {
        get { return _IsOK; }
        set
        {
			_IsOK = value;
        }
    }

    public virtual string Serialize()
    {
    	var jsonObject = new JSONClass();
            // For example, IsOK true produces a JSON object with the single key "IsOK" set to
            // true.
            jsonObject.Add("IsOK", new JSONData(IsOK));
		
        return jsonObject.ToString();
    }

    public virtual void Deserialize(string json)
    {
    	var node = JSON.Parse(json);
            // When the lookup returns null the key is treated as absent and IsOK keeps its current
            // value instead of resetting to false.
            if (node["IsOK"] != null) IsOK = node["IsOK"].AsBool;
		
    }
}
}
