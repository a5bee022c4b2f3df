/*
 * Animates two ripple images, each with its own material copy, by feeding a repeating 0-to-1
 * progress value into the shader's _UpdateTime. Awake sets the shared range, alpha and speed
 * parameters, and Start launches the first wave and then the second after mWaveInterval, so the
 * two ripples stay out of step.
 */
using DG.Tweening;
using FensaBex.Common;

using System;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class TouchWaveCtr : MonoBehaviour
    {
        [SerializeField] private float mWaveInterval = 0.4F;
        [Range(0f, 0.5f)][SerializeField] private float mWaveRange= 0.5F;
        [SerializeField] private float mAddAlpha= 3f;
        [SerializeField] private float mSingleWaveSpeed= 0.8f;
        [SerializeField] private Image[] mWaves;
        [SerializeField] private Material mMaterialsPrefab;
        private Material[] mMaterials;

        [SerializeField] private float mSpreadTime;

        private void Awake()
        {
            // Separate material instances let each image carry its own _UpdateTime; only the first
            // two images are animated.
            mWaves[0].material = Instantiate(mMaterialsPrefab);
            mWaves[1].material = Instantiate(mMaterialsPrefab);

            foreach (Image wave in mWaves)
            {
                wave.material.SetFloat("_Range", mWaveRange);
                wave.material.SetFloat("_Alpha", mAddAlpha);
                wave.material.SetFloat("_Speed", mSingleWaveSpeed);
            }
        }

        private void Start()
        {
            StartCoroutine(StartWave());            
        }

        private IEnumerator StartWave()
        {
            StartCoroutine(SingleWave(0));
            yield return new WaitForSeconds(mWaveInterval);
            StartCoroutine(SingleWave(1));
        }
        
        private IEnumerator SingleWave(int index)
        {
            var time = 0f; 
            while (time < 1)
            {
                // Progress grows by mSpreadTime per second, so with mSpreadTime 0.5 one ripple
                // cycle takes about 2 seconds.
                time += Time.deltaTime* mSpreadTime;
                // Wrapping back to 0 keeps time below 1, so the loop keeps running; only a step
                // landing exactly on 1 would end it.
                if (time > 1)
                {
                    time = 0;
                }
                yield return 0;
                mWaves[index].material.SetFloat("_UpdateTime", time);
            }
        }
    }
}
