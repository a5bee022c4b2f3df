/*
 * Holds one process-wide camera-access flag that starts as true and that any code can set.
 */
using UnityEngine;

namespace FensaBex.Common {
    public class PhoneAccess {
        public bool HasCameraAccess { get; set; } = true;

        public static PhoneAccess Instance { get; } = new PhoneAccess();

        private PhoneAccess() { }
    }
}
