/*
 * Event base whose JSON form carries no fields.
 */
using uFrame.Json;
using uFrame.MVVM;


namespace TaldeTec
{
    public class RefreshAwardsEventBase : uFrame.MVVM.IJSonSerializable
    {
        public virtual string Serialize()
        {
            JSONClass jsonClass = new JSONClass();
            // Returns the text of a newly created, empty JSONClass.
            return jsonClass.ToString();
        }
        
        /// <summary>
        /// The input is ignored, so nothing is restored.
        /// </summary>
        public virtual void Deserialize(string json)
        {
        }
    }
}
