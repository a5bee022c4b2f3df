/*
 * Runs a ring of light images in two modes, stepped from Update once startFlicker is set: flicker
 * mode alternates odd and even lights every FlickerTime seconds, and around mode lights one lamp
 * at a time so a full lap takes AroundTime seconds. Start begins in flicker mode; SetLightFlicker
 * switches modes and StopLightFilcker darkens all lights and halts stepping.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;

public class LotteyLight : MonoBehaviour
{
    public Image[] LightImages;
    public float AroundTime = 7f;
    public float FlickerTime = 1.5f;
    private WaitForSeconds _aroundSeconds;
    private WaitForSeconds _flickerSeconds;
    private float _aroundNextTime;
    private bool _flicker = true;
    private readonly Color _maxAlpha = new Color(255, 255, 255, 225);
    private readonly Color _minAlpha = new Color(255, 255, 255, 0);
    private int _index = -1;
    private float curTime;
    private float upTime;
    private bool startFlicker;

    void Awake()
    {
        // Per-step delay for around mode, e.g. 7 seconds over 14 lights gives 0.5 seconds.
        _aroundNextTime = AroundTime / LightImages.Length;
        _aroundSeconds = new WaitForSeconds(_aroundNextTime);
        _flickerSeconds = new WaitForSeconds(FlickerTime);
    }

    void Start()
    {
        StartCoroutineLight();
    }

    private void StartCoroutineLight()
    {
        startFlicker = true;
    }

    /// <summary>
    /// 跑马灯
    /// </summary>
    /// <param name="isflicker">if set to <c>true</c> flicker.</param>
    public void SetLightFlicker(bool isflicker)
    {
        // Only a real mode change clears the lights and restarts the sequence from index -1.
        if (_flicker != isflicker)
        {
            Reset();
            _flicker = isflicker;
            StartCoroutineLight();
        }
    }

    public void StopLightFilcker()
    {
        Reset();
        _flicker = true;
        startFlicker = false;
    }

    private void Reset()
    {
        _index = -1;
        for (int i = 0; i < LightImages.Length; i++)
        {
            LightImages[i].color = _minAlpha;
        }
    }

    void Update()
    {
        if (!startFlicker)
        {
            return;
        }
        curTime += Time.deltaTime;

        if (_flicker)
        {
            // upTime marks the last step and is not reset on a mode change, so the first step
            // after switching can come at once.
            if (curTime - upTime >= FlickerTime)
            {
                upTime = curTime;
                SetFlicker();
            }
        }
        else
        {
            if (curTime - upTime >= _aroundNextTime)
            {
                upTime = curTime;
                SetFlicker();
            }
        }
    }

    private void SetFlicker()
    {
        _index++;
        int count = LightImages.Length;
        if (_flicker)
        {
            for (int i = 0; i < count; i++)
            {
                // With _index even, odd-numbered lights are lit; each step flips the pattern.
                if ((i + _index) % 2 == 0)
                {
                    LightImages[i].color = _minAlpha;
                }
                else
                {
                    LightImages[i].color = _maxAlpha;
                }
            }
            return;
        }
        // Example with 4 lights: steps 0, 1, 2, 3, 0 light each in turn and dim the previous one,
        // so step 0 dims light 3.
        var newIndex = _index % count;
        if (newIndex == 0)
        {
            LightImages[count - 1].color = _minAlpha;
        }
        else
        {
            LightImages[newIndex - 1].color = _minAlpha;
        }
        LightImages[newIndex].color = _maxAlpha;
    }
}
