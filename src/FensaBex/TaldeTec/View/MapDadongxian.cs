/*
 * Loads a "dadongxian" object once under the first map ground and records its original local scale
 * and position. ChangeDadongxian moves it under the map ground for a level and applies that
 * level's fixed scale and position. Scale multiplies the recorded originals by a factor. Update
 * raycasts from the UI camera on each left click and forwards hits on a collider named "mian" to
 * MoveRouteOnClick. InitUI must have finished loading before ChangeDadongxian or Scale run,
 * because both dereference _dadongxian.
 */
using FensaBex.Common;
using System.Collections.Generic;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class MapDadongxian : uFrameComponent
    {
        /// <summary>
        /// Null until the awaited load in InitUI completes; because InitUI is async void, callers
        /// cannot await that point.
        /// </summary>
        private GameObject _dadongxian;
        /// <summary>
        /// Baseline values captured right after loading; Scale always multiplies these, never the
        /// current values, so repeated calls do not compound.
        /// </summary>
        private Vector3 _dadongxianScale;
        private Vector3 _dadongxianPosition;
        private List<GameObject> _mapGrounds;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
        }

        public async void InitUI(List<GameObject> MapGrounds)
        {
            _mapGrounds = MapGrounds;
            // A repeated InitUI call replaces _mapGrounds but reuses the already loaded object and
            // its baseline.
            if (_dadongxian == null)
            {
                _dadongxian = await GameOjbectTools.RourseGameObjectDefault("dadongxian", MapGrounds[0].transform, true);
                _dadongxianScale = _dadongxian.transform.localScale;
                _dadongxianPosition = _dadongxian.transform.localPosition;
            }
        }

        public void ChangeDadongxian(int level)
        {
            // The defaults equal case 0, so any level without a case gets the level-0 scale and
            // position, while still being reparented under _mapGrounds[level].
            float scale = 9.2500f;
            Vector3 pos = new Vector3(88.0f, -73.0f, 21);
            switch (level)
            {
                case 0:
                    scale = 9.2500f;
                    pos = new Vector3(88.0f, -73.0f, 21);
                    break;
                case 1:
                    scale = 28.3000f;
                    pos = new Vector3(269.7f, -222.0f, 64.1f);
                    break;
                case 2:
                    scale = 71f;
                    pos = new Vector3(672f, -557f, 152f);
                    break;
                case 3:
                    scale = 100;
                    pos = new Vector3(949,-793f,210.2f);
                    break;
            }
            _dadongxian.transform.parent = _mapGrounds[level].transform;
            // Uniform scale on all three axes.
            _dadongxian.transform.localScale = scale * Vector3.one;
            _dadongxian.transform.localPosition = pos;
        }

        public void Scale(float scale)
        {
            float project_scale = scale;
            // Example: baseline scale (1,1,1) and position (10,-5,0) with scale 2 give scale
            // (2,2,2) and position (20,-10,0).
            _dadongxian.transform.localScale = _dadongxianScale * project_scale;
            _dadongxian.transform.localPosition = _dadongxianPosition * project_scale;
        }

        private Ray _customRay;
        private RaycastHit _objHit;

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                _customRay = CameraHelper.Instance.UiCamera.ScreenPointToRay(Input.mousePosition);
                // The click counts only if the ray hits a collider and the pointer is not over a
                // UI element.
                if (Physics.Raycast(_customRay, out _objHit) == true &&
                    UnityUtils.IsPointerOverUIObject(Input.mousePosition) == false)
                {
                    if (_objHit.collider.name == "mian")
                    {
                        MoveRouteOnClick(null);
                    }
                }
            }
        }

        public async void MoveRouteOnClick(GameObject obj)
        {
            
        }
    }
}
