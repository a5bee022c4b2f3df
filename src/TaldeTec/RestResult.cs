/*
 * Defines the response envelope for non-ABP endpoints: a payload together with status, code and
 * message fields.
 */
namespace TaldeTec
{
    public class RestResult<T>
    {
        public T data;
        public bool status;
        public int code;
        public string message;
    }

}
