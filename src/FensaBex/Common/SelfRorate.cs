/*
 * Spins its transform about the local z axis at speed degrees per second of frame time while Pause
 * is false. Anti reverses the direction.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class SelfRorate : MonoBehaviour
    {
        public float speed = 10f;
        [SerializeField]
        private bool pause = true;
        private int antiValue = 1;
        [SerializeField]
        private bool anti = false;
        public bool Pause
        {
            get
            {
                return pause;
            }
            set
            {
                pause = value;
            }
        }

        public bool Anti
        {
            get
            {
                return anti;
            }
            set
            {
                anti = value;
            }
        }

        void Update()
        {
            if (pause)
            {
                return;
            }
            antiValue = anti ? -1 : 1;
            // Example: speed 10 with Anti false turns by -10 degrees a second about z, and with
            // Anti true by +10.
            this.transform.Rotate((-1 * antiValue) * Vector3.forward * Time.deltaTime * speed);
        }

        /// <summary>
        /// Unity calls Reset in the editor when the component is added or reset, and it zeroes the
        /// local rotation.
        /// </summary>
        private void Reset()
        {
            this.transform.localRotation = Quaternion.identity;
        }
    }
}
