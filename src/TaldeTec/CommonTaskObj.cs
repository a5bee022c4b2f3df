using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Component of a common task view: keeps the task id and status the view hands it.
    /// </summary>
    public class CommonTaskObj : MonoBehaviour
    {
        private int _id;
        private int _status;

        public void SetId(int id)
        {
            _id = id;
        }

        public void SetStatus(int status)
        {
            _status = status;
        }
    }
}
