    /*
     * Holds a capture's file path and its texture, and converts only the path to and from a JSON
     * object under the key "file"; the texture stays in memory and is never part of the JSON.
     */
    using uFrame.MVVM.Services;
    using uFrame.Json;
	using UnityEngine;

	namespace TaldeTec
	{
		public  class CaptureFileBase : uFrame.MVVM.IJSonSerializable
        {
			private string _file;
			
			private UnityEngine.Texture2D _shot;
			
			
			public string file
			{
				get { return _file; }
				set
				{
					
					_file = value;
				}
			}
			
			public UnityEngine.Texture2D shot
			{
				get { return _shot; }
				set
				{
					
					_shot = value;
				}
			}
			

			public virtual string Serialize()
		    {
				var result = new JSONClass();
							result.Add("file", new JSONData(this.file));
				return result.ToString();
		    }

		    public virtual void Deserialize(string json)
		    {
				var result = JSON.Parse(json);
							// A missing "file" key leaves the current path as it was.
							if (result["file"] != null) this.file = result["file"].AsString;
							
			}
		}
	}
