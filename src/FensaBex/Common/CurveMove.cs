using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// Moves this transform along an arc from startPoint to endPoint, stepped in FixedUpdate.
    /// Nothing moves until Reset sets isSlerp.
    /// </summary>
    public class CurveMove : MonoBehaviour
    {
        public Transform startPoint;
        /// <summary>
        /// 投掷速度
        /// </summary>
        public float ShotSpeed = 2f;

        public Transform endPoint;
        /// <summary>
        /// 时间
        /// </summary>
        private float time = 0f;

        /// <summary>
        /// x,y速度
        /// </summary>
        private Vector3 speed;

        /// <summary>
        /// 重力 代表Z轴速度
        /// </summary>
        public float g = -2;
        private float dTime = 0;
        private Vector3 Gravity;

        /// <summary>
        /// 当前角度 
        /// </summary>
        private Vector3 currentAngle;
        /// <summary>
        /// 出射点坐标
        /// </summary>
        private Vector3 startPos;
        /// <summary>
        /// 落点坐标
        /// </summary>
        private Vector3 endPos;

        public bool isSlerp { get; set; }
        /// <summary> 
        /// 初始化投掷轨迹 
        /// </summary>
        public void Reset(Vector3 startDetla,Vector3 endDelta)
        {
            dTime = 0;
            startPos = startPoint.localPosition + startDetla;
            endPos = endPoint.localPosition + endDelta;
            isSlerp = true;
            // Flight time is distance over ShotSpeed. For example, points 4 units apart at
            // ShotSpeed 2 give time 2.
            time = Vector3.Distance(startPos, endPos) / ShotSpeed;
            // The z start speed adds -0.5*g*time so gravity g returns z to endPos after time. With
            // g = -2 and time 2 that adds 2.
            speed = new Vector3((endPos.x - startPos.x) / time, (endPos.y - startPos.y) / time, (endPos.z - startPos.z) / time - 0.5f * g * time);
            Gravity = Vector3.zero;
        }

        void FixedUpdate()
        {
            if (isSlerp)
            {
                Gravity.z = g * (dTime += Time.fixedDeltaTime);
                transform.localPosition +=
                    new Vector3(speed.x + Gravity.x, speed.y + Gravity.y, speed.z + Gravity.z) * Time.fixedDeltaTime;
                // Flight stops once the flight time has elapsed, or, when moving up in y, once local y reaches 0.2 above endPoint's y.
                if (dTime >= time || (speed.y > 0 && transform.localPosition.y >= endPoint.localPosition.y + 0.2f))
                {
                    isSlerp = false;
                }
            }
        }
    }
}
