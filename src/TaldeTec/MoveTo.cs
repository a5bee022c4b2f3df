/*
 * Moves this object's transform in a straight line to Target at constant speed over Duration
 * seconds. Move records the offset and starts a countdown. Update then steps by offset divided by
 * Duration times deltaTime each frame and snaps onto the target when the countdown ends. The
 * component is flagged to run in edit mode, and Move is offered in the context menu.
 */
#pragma warning disable 1591
using UnityEngine;

namespace TaldeTec
{
    [ExecuteInEditMode]
    public class MoveTo : MonoBehaviour
    {
        public Transform Target;
        public float Duration;

        private Vector3 _offset;
        private float _movingTime;

        [ContextMenu("Move")]
        public void Move()
        {
            // The offset is taken once, so if Target moves later, the path still aims at the old
            // spot until the final snap.
            _offset = Target.position - transform.position;
            _movingTime = Duration;
        }

        public void Move(Transform target)
        {
            Target = target;
            Move();
        }

        private void Update()
        {
            if (Target == null) return;
            // With Duration 0 the countdown starts at 0, so Update returns here before the
            // division below.
            if (_movingTime <= 0) return;
            _movingTime -= Time.deltaTime;
            // Example: offset (10,0,0), Duration 2 and deltaTime 0.1 move 0.5 units per frame.
            transform.position += _offset / Duration * Time.deltaTime;
            if (_movingTime <= 0)
            {
                // Snapping removes the overshoot or shortfall left by the last frame's deltaTime.
                transform.position = Target.position;
            }
        }
    }
}
