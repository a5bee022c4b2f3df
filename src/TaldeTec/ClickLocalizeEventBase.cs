/*
 * Serializes to an empty JSON object and ignores any JSON given to Deserialize.
 */
using uFrame.Json;
using uFrame.MVVM;


namespace TaldeTec
{
	public class ClickLocalizeEventBase : IJSonSerializable
	{
		public virtual string Serialize()
		{
			var node = new JSONClass();
			return node.ToString();
		}

		public virtual void Deserialize(string json)
		{
		}


	}
}
