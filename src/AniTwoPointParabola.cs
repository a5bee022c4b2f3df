/*
 * Launches an object from ptStart to ptTarget on a parabola with constant z and x speeds and
 * constant y acceleration, so it reaches ptTarget's x and y just as z gets there. Reset places the
 * object and sets the launch angle. It then computes distance, flight time, speeds and
 * acceleration in order and clears paused. Update steps lPosition while not paused and turns the
 * object along its path or toward lookAtVt3. It can also scale the object by progress in z, and it
 * pauses and calls OnEndCallBack once z passes ptTarget.z.
 */
using UnityEngine;
using FensaBex;
using UnityEngine.Events;
using static FensaBex.Common.Delegates;

public class AniTwoPointParabola : MonoBehaviour {

    [HideInInspector]
    public Vector3 ptTarget;
    [HideInInspector]
    public Vector3 ptStart;
    public float speedZ;

    private Vector3 distance;
    private float time;
    private float acc;
    private Vector3 speed;
    private Vector3 lPosition;
    public float angleStart = 45f;
    public float maxScale = 1f;
    public float scale = 1f;
    public bool IsScale;
    public bool IsRotate;
    public bool IsLookAt;
    public bool paused;
    protected float  eulerAngles;

    public NotifierObject OnEndCallBack;
    public Vector3 lookAtVt3;
    /// <summary>
    /// Lets Start tell whether Reset already ran, so a motion started before the first frame is not
    /// paused.
    /// </summary>
    private bool resetCalled;

    private void Start()
    {
        // Start runs before the first Update; a Reset made earlier than that keeps its motion.
        if (!resetCalled)
            paused = true;
        speedZ = Mathf.Abs(speedZ);
    }
    protected void Update ()
    {
        if (paused)
            return;
        // Only y accelerates; x and z keep the speeds Reset set.
        speed.y += acc * Time.deltaTime;
        if (IsRotate)
        {
            transform.localEulerAngles = new Vector3(-Mathf.Atan2(speed.y, speedZ) * 180 / Mathf.PI, transform.localEulerAngles.y, transform.localEulerAngles.z);
        }
        else
        {
            eulerAngles = -Mathf.Atan2(speed.y, speedZ) * 180 / Mathf.PI;
            if (IsLookAt)
            {
                // The chained assignments run right to left, each aiming the object along
                // lookAtVt3 as a direction. Slerp then turns it toward lookAtVt3 read as Euler
                // angles by a fraction deltaTime, snapping once under one degree away.
                transform.forward =transform.up= transform.right = lookAtVt3;
                Quaternion newRotation = Quaternion.Euler(lookAtVt3.x, lookAtVt3.y, lookAtVt3.z);
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime);
                if (Quaternion.Angle(newRotation, transform.rotation) < 1)
                    transform.rotation = newRotation;
            }
        }
        lPosition.x += speed.x * Time.deltaTime;
        // Speed was already advanced, so subtracting half a·dt² gives the constant-acceleration
        // step v_old·dt + ½a·dt².
        lPosition.y += speed.y * Time.deltaTime - 0.5f * acc * Time.deltaTime * Time.deltaTime;
        lPosition.z += speed.z * Time.deltaTime;
        transform.position = lPosition;

        if (IsScale)
        {
            // Progress in z runs from 0 at ptStart to 1 at ptTarget. Start z 0, target z 10 and
            // current z 4 give 0.4, which is then multiplied by maxScale and scale. Start and
            // target z must differ.
            float tempScale = 1 - Mathf.Abs(transform.position.z - ptTarget.z) * 1 / Mathf.Abs(ptStart.z - ptTarget.z);
            transform.localScale = Vector3.one *  maxScale * tempScale * scale;
        }
        //ptTarget 比ptStart 靠近
        if (ptTarget.z > ptStart.z)
        {
            // The object is not snapped to ptTarget, so it stops up to one frame's travel past it
            // in z.
            if (transform.position.z > ptTarget.z)
            {
                paused = true;
                if (OnEndCallBack != null)
                    OnEndCallBack(this.gameObject);
            }
        }
        else  if (transform.position.z < ptTarget.z)
        {
            paused = true;
            if (OnEndCallBack != null)
                OnEndCallBack(this.gameObject);
        }

    }

    public void Reset()
    {
        // With IsScale set, the first Update replaces this with a near-zero scale, since progress
        // starts at zero.
        transform.localScale = Vector3.one * scale;
        lPosition = Vector3.zero;
        speed = Vector3.zero;
        acc = 0;
        transform.position = ptStart;//起始点

        //设置斜抛的初始速度
        if (IsRotate)
        {
            transform.localEulerAngles = new Vector3(-angleStart, transform.localEulerAngles.y, transform.localEulerAngles.z);
        }
        else
        {
            eulerAngles = -angleStart;
        }
        lPosition = transform.position;
        UpdateDistance();
        UpdateSpeedAndTime();//初始速度及终点时间
        UpdateAccelerate();
        resetCalled = true;
        paused = false;
    }

    private void UpdateDistance ()
    {
        distance.x = ptTarget.x - transform.position.x;//距离
        distance.y = ptTarget.y - transform.position.y;
        distance.z = ptTarget.z - transform.position.z;	
	}

    private void UpdateSpeedAndTime()
    {
        // distance.z = 10 and speedZ = 5 give time = 2; Start makes speedZ non-negative, and it
        // must be nonzero.
        time = Mathf.Abs(distance.z) / (speedZ);//计算时间 通过z的距离 除以 z方向的速度
        speed.z = distance.z > 0 ? speedZ: -speedZ;
        if (IsRotate)
        {
            // localEulerAngles reads back in 0–360, but tan repeats every 180°, so a stored −45°
            // read as 315° gives the same speed.
            speed.y = -speedZ * Mathf.Tan(transform.localEulerAngles.x * (Mathf.PI / 180));
        }
        else
        {
            speed.y = -speedZ * Mathf.Tan(eulerAngles * (Mathf.PI / 180));
        }
        // A constant x speed covers distance.x in exactly the flight time.
        speed.x = distance.x / time;
    }

    /// <summary>
    /// With distance.y = 0, speed.y = 5 and time = 2, acc = 2·(0 − 10)/4 = −5. So speed.y falls
    /// from 5 to −5 and the object lands at launch height.
    /// </summary>
    private void UpdateAccelerate()
    {
        //ay排除x方向的速度后的距离方程求得
        acc = 2 * (distance.y - Mathf.Abs(speed.y) * time) / Mathf.Pow(time, 2);
    }
}
