/*
 * Moves an object from ptStart to ptTarget on a curve with constant z speed and x and y speeds
 * that change at constant rates. Reset must run first: it places the object and sets the launch
 * angles, then computes distance, flight time, initial speeds and accelerations in that order,
 * since each step reads the one before. Update then steps lPosition each frame while noPaused is
 * true and turns the object along its velocity or stores the angles. Once z passes ptTarget.z, it
 * stops and calls OnEndCallBack.
 */
using UnityEngine;
using FensaBex;
using UnityEngine.Events;
using static FensaBex.Common.Delegates;

public class AniTwoPointCurve : MonoBehaviour {

    [HideInInspector]
    public Vector3 ptTarget;
    [HideInInspector]
    public Vector3 ptStart;
    public float speedZ;
    public float angleStartY = 45f;
    public float angleStartX = 45f;

    private float accX, accY, accZ;
    private Vector3 distance;
    private float time;
    private Vector3 speed;
    private Vector3 lPosition;
    public bool IsRotate;
    /// <summary>
    /// True while moving: Update does nothing unless it is set. Reset sets it and reaching the
    /// target clears it.
    /// </summary>
    public bool noPaused = false;
    protected float eulerAnglesY;
    protected float eulerAnglesX;

    public NotifierObject OnEndCallBack;

    protected void Update()
    {
        if (!noPaused)
            return;
        speed.x += accX * Time.deltaTime;
        speed.y += accY * Time.deltaTime;
        if (IsRotate)
        { 
            // Pitch and yaw follow the current velocity against the fixed z speed, negated like
            // the launch angles Reset stores.
            transform.localEulerAngles = new Vector3(-Mathf.Atan2(speed.y, speedZ) * 180 / Mathf.PI, -Mathf.Atan2(speed.x, speedZ) * 180 / Mathf.PI, transform.localEulerAngles.z);    
        }
        else
        {
            eulerAnglesY = -Mathf.Atan2(speed.y, speedZ) * 180 / Mathf.PI;
            eulerAnglesX = -Mathf.Atan2(speed.x, speedZ) * 180 / Mathf.PI;
        }
        // Speed was already advanced this frame, so subtracting half a·dt² gives v_old·dt +
        // ½a·dt². With v_old = 2, a = 1 and dt = 0.1: 2.1·0.1 − 0.005 = 0.205.
        lPosition.x += speed.x * Time.deltaTime - 0.5f * accX * Time.deltaTime * Time.deltaTime;
        lPosition.y += speed.y * Time.deltaTime - 0.5f * accY * Time.deltaTime * Time.deltaTime;
        lPosition.z += speed.z * Time.deltaTime;
        transform.position = lPosition;
        //ptTarget 比ptStart 靠近
        if (ptTarget.z > ptStart.z)
        {
            // The object is not snapped to ptTarget, so it stops up to one frame's travel past it
            // in z.
            if (transform.position.z > ptTarget.z)
            {
                noPaused = false;
                if (OnEndCallBack != null)
                    OnEndCallBack(this.gameObject);
            }
        }
        else if (transform.position.z < ptTarget.z)
        {
            noPaused = false;
            if (OnEndCallBack != null)
                OnEndCallBack(this.gameObject);
        }

    }

    public void Reset()
    {
        // speedZ is used as a magnitude, and the direction of z travel comes from the distance
        // sign. UpdateSpeedAndTime divides by it, so it must be nonzero.
        speedZ = Mathf.Abs(speedZ);
        lPosition = Vector3.zero;
        speed = Vector3.zero;
        accX = accY = 0;
        transform.position = ptStart;//起始点
        if (IsRotate)
        {

            transform.localEulerAngles = new Vector3(-angleStartY, -angleStartX, transform.localEulerAngles.z);
        }
        else
        {
            eulerAnglesY = -angleStartY;
            eulerAnglesX = -angleStartX;
        }
        // Reading the position back makes the integration start exactly at ptStart.
        lPosition = transform.position;
        UpdateDistance();
        UpdateSpeedAndTime();//初始速度及终点时间
        UpdateAccelerate();
        noPaused = true;
    }

    private void UpdateDistance ()
    {
        distance.x = ptTarget.x - transform.position.x;//距离
        distance.y = ptTarget.y - transform.position.y;
        distance.z = ptTarget.z - transform.position.z;	
	}

    private void UpdateSpeedAndTime()
    {
        // Flight time comes from z alone: distance.z = 10 and speedZ = 5 give time = 2.
        time = Mathf.Abs(distance.z) / (speedZ);//计算时间 通过z的距离 除以 z方向的速度
        speed.z = distance.z > 0 ? speedZ : -speedZ;
        if (IsRotate)
        {
            // localEulerAngles reads back in 0–360, but tan repeats every 180°. A stored −45° read
            // as 315° still gives speed.y = −speedZ·tan(−45°) = speedZ.
            speed.y = -speedZ * Mathf.Tan(transform.localEulerAngles.x * (Mathf.PI / 180));
            speed.x = -speedZ * Mathf.Tan(transform.localEulerAngles.y * (Mathf.PI / 180));
        }
        else
        {
            speed.x = -speedZ * Mathf.Tan(eulerAnglesX * (Mathf.PI / 180));
            speed.y = -speedZ * Mathf.Tan(eulerAnglesY * (Mathf.PI / 180));
        }
    }

    private void UpdateAccelerate()
    {
        // This comes from d = v·t + ½a·t², using the speed's magnitude. With distance.y = 4,
        // |speed.y| = 1 and time = 2, accY = 2·(4 − 2)/4 = 1.
        accX = 2 * (distance.x - Mathf.Abs(speed.x) * time) / Mathf.Pow(time, 2);
        accY = 2 * (distance.y - Mathf.Abs(speed.y) * time) / Mathf.Pow(time, 2);
        // eulerAnglesX is only assigned in the non-rotating path of Reset. When it is positive, x
        // starts moving away from the target's side and accX, with the opposite sign, pulls it
        // back across.
        if (eulerAnglesX > 0)
        {
            if (distance.x >= 0)
            {
                speed.x = Mathf.Abs(speed.x) * -1;
                accX = Mathf.Abs(2 * (-distance.x - Mathf.Abs(speed.x) * time) / Mathf.Pow(time, 2));
            }
            else
            {
                speed.x = Mathf.Abs(speed.x) * 1;
                accX = Mathf.Abs(accX) * -1;
            }
        }
    }
}
