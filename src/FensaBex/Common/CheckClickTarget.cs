/*
 * On each left mouse press, casts a physics ray from the UI camera through the cursor and reports
 * whether it hit a registered GameObject. The component registers its own GameObject on Awake, and
 * AddTarget and RemoveTarget keep the list free of duplicates. CheckTargets raises OnHitTarget
 * with the object and true or false, and passes null and false when nothing is hit. Only 3D
 * colliders take part, through Physics.Raycast.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FensaBex.Common
{
    //检查点击目标
    public class CheckClickTarget : MonoBehaviour
    {
        public Delegates.NotifierGoBool OnHitTarget;

        private Ray _customRay;
        private RaycastHit _objHit;

        List<GameObject> _targets=new List<GameObject>();
        
        void Awake()
        {
            Init();
        }

        public void Init()
        {
            AddTarget(gameObject);
        }

        public void AddTarget(GameObject obj)
        {
           
            if (!_targets.Contains(obj))
            {
                _targets.Add(obj);
            }
        }
        
        public void RemoveTarget(GameObject obj)
        {
            if (_targets.Contains(obj))
            {
                _targets.Remove(obj);
            }
        }
        /// <summary>
        /// Returns on the first match, so each check raises OnHitTarget exactly once, with true or
        /// false.
        /// </summary>
        private bool CheckTargets(GameObject obj)
        {

            for (int i = 0; i < _targets.Count; i++)
            {
                if (_targets[i]==obj)
                {
                    if (OnHitTarget != null)
                    {
                        OnHitTarget.Invoke(obj, true);
                    }
                    return true;
                }
            }
            if (OnHitTarget != null)
            {
                OnHitTarget.Invoke(obj, false);
            }
            return false;
        }

        public void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                var vector = Input.mousePosition;
                _customRay = CameraHelper.Instance.UiCamera.ScreenPointToRay(vector);
                Debug.DrawLine(_customRay.origin, _objHit.point, Color.red, 2);
                // A press that hits nothing still notifies listeners with null and false, so they
                // also hear about clicks that miss every collider.
                if (Physics.Raycast(_customRay, out _objHit))
                {
                    if (_objHit.collider.gameObject != null)
                    {
                        CheckTargets(_objHit.collider.gameObject);
                        Debugger.Log("Click Object:"+ _objHit.collider.gameObject);
                       
                    }
                    else
                    {
                        CheckTargets(null);
                    }
                }
                else
                {
                    CheckTargets(null);
                    Debugger.Log("Click Null");
                }
              
            }
        }

    }
}
