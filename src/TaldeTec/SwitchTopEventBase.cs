/*
 * Event carrying one integer, topPlane. Serialize writes it as a JSON object with a single key,
 * and Deserialize reads it back.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class SwitchTopEventBase:IJSonSerializable {
        #region Private Members
        private int _topPlane;
        #endregion

        #region Public Properties
        public int topPlane
        {
            get { return _topPlane; }
            set { _topPlane = value; }
        }
        #endregion
        #region Public Methods
        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            jsonObject.Add("topPlane", new JSONData(topPlane));
            // For topPlane 3 the result is an object with the single pair "topPlane": 3.
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
            var jsonObject = JSON.Parse(json);

            // If the key is absent, topPlane keeps its previous value rather than being reset to
            // zero.
            if (jsonObject["topPlane"] != null)
            {
                topPlane=jsonObject["topPlane"].AsInt;
            }

        }
        #endregion
    }
}
