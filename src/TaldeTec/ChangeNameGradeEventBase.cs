/*
 * Base for the name-grade change event: it serializes to an empty JSON object and ignores any JSON
 * passed back to it.
 */
namespace TaldeTec
{
    public class ChangeNameGradeEventBase : uFrame.MVVM.IJSonSerializable

    {
        public virtual string Serialize()
        {
            var result = new uFrame.Json.JSONClass();
            return result.ToString();
        }
        public virtual void Deserialize(string json)
        {
        }
    }

    
}
