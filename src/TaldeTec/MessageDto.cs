/*
 * Status reply with a success flag, a numeric code and a message; the short constructor defaults
 * to success with code 200.
 */
using System.Net;

namespace TaldeTec {
    public class MessageDto {
        public MessageDto() { }

        public MessageDto(string message, bool status = true, int code = 200) {
            this.status = status;
            this.code = code;
            this.message = message;
        }

        /// <summary>
        /// Chains to the int constructor, e.g. HttpStatusCode.NotFound becomes code 404.
        /// </summary>
        public MessageDto(string message, bool status, HttpStatusCode code) :
            this(message, status, (int)code) { }

        public bool status { get; set; }
        public int code { get; set; }
        public string message { get; set; }
    }
}
