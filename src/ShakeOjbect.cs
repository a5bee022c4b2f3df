/*
 * Jitters the object around its position for setShakeTime seconds after shake() is called, moving
 * it at most shakeFps times per second and restoring the start position when the time runs out.
 */
using UnityEngine;

public class ShakeOjbect : MonoBehaviour
{
    public float shakeLevel = 20f;
    public float setShakeTime = 0.8f;
    public float shakeFps = 15f;
    float fps, shakeTime, frameTime;
    Vector2 changePos, startPos;
    bool isshake = false;
    float shakeDelta = 0.005f;

    RectTransform rectTransform;

    // Use this for initialization
    void Start()
    {
        rectTransform = transform.GetComponent<RectTransform>();
        shakeTime = setShakeTime;
        fps = shakeFps;
        frameTime = 0.0f;
        // Start overrides the field default, so offsets are scaled by 0.5.
        shakeDelta = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        if (isshake)
        {
            if (shakeTime > 0)
            {
                shakeTime -= Time.deltaTime;
                if (shakeTime <= 0)
                {
                    rectTransform.transform.localPosition = startPos;
                    isshake = false;
                    shakeTime = setShakeTime;
                    fps = shakeFps;
                    frameTime = 0.0f;
                    shakeDelta = 0.5f;
                }
                else
                {
                    frameTime += Time.deltaTime;
                    // With shakeFps 15, a new offset is picked about every 0.067 s.
                    if (frameTime > 1.0 / fps)
                    {
                        frameTime = 0;
                        // Example: shakeDelta 0.5 and shakeLevel 20 give offsets per axis from
                        // -0.5 (Random.value 0) to 9.5 (Random.value 1).
                        float offsetx = shakeDelta * (-1.0f + shakeLevel * Random.value);
                        float offsety = shakeDelta * (-1.0f + shakeLevel * Random.value);
                        changePos = startPos + new Vector2(offsetx, offsety);
                        transform.localPosition = changePos;
                    }
                }
            }
        }
    }

    public void shake()
    {
        // While a shake runs, repeated calls keep the original start position and do not restart
        // the timer.
        if (!isshake)
            startPos = changePos = transform.localPosition;
        isshake = true;
    }
}
