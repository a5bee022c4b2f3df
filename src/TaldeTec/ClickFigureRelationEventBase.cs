/*
 * Serializes to an empty JSON object and ignores any JSON on Deserialize; both methods are
 * virtual.
 */
using uFrame.Json;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
	public class ClickFigureRelationEventBase : uFrame.MVVM.IJSonSerializable
	{

		public virtual string Serialize()
		{
			JSONClass o_j = new JSONClass();

			return o_j.ToString();
		}

		public virtual void Deserialize(string json)
		{
			
		}	
	}
}
