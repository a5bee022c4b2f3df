/*
 * Plays a three-phase animation on child objects. Start collects every child and hides it. While
 * not paused, Update advances a timer and picks phase 0, 1 or 2 by multiples of IntervalTime,
 * showing none, the first, or the first two children, and then restarts. Only the first two
 * children are ever toggled, so at least two are needed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// 帧动画实现
    /// </summary>
    public class TextureFrame : MonoBehaviour
    {

        public float IntervalTime = 0.5f;

        [SerializeField]
        private bool _pause = true;

        public bool Pause { get { return _pause; } set { _pause = value; } }

        private float time;

        public bool CoverPreImage;

        List<GameObject> objs;

        void Start()
        {
            objs = new List<GameObject>();
            for (int i = 0; i < transform.childCount; i++)
            {
                objs.Add(transform.GetChild(i).gameObject);
                objs[i].SetActive(false);
            }
        }

        void Update()
        {
            if (!Pause)
            {
                // Adds the fixed time step on every Update, so a phase lasts a number of frames
                // rather than real time; IntervalTime 0.5 with a 0.02 step is 25 Updates.
                time += Time.fixedDeltaTime;
                if (time < IntervalTime)
                {
                    PlayIcon(0);
                }
                else if (time < IntervalTime * 2)
                {
                    PlayIcon(1);
                }
                else if (time < IntervalTime * 3)
                {
                    PlayIcon(2);
                }
                else
                {
                    // The reset frame calls no PlayIcon, so the two-child state stays visible for
                    // one extra frame.
                    time = 0;
                }
            }
            else
            {
                // Pausing hides both toggled children.
                objs[0].SetActive(false);
                objs[1].SetActive(false);
            }
        }

        private void PlayIcon(int _index)
        {
            switch (_index)
            {
                case 0:
                    objs[0].SetActive(false);
                    objs[1].SetActive(false);
                    break;
                case 1:
                    objs[0].SetActive(true);
                    objs[1].SetActive(false);
                    break;
                case 2:
                    objs[0].SetActive(true);
                    objs[1].SetActive(true);
                    break;
                default:
                    break;
            }
        }

    }
}
