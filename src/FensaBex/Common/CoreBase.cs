/*
 * A base MonoBehaviour whose Awake and Start do nothing. The destroyed flag is set by Dispose or
 * by Unity's OnDestroy, so overrides should call the base versions.
 */
using UnityEngine;

using FensaBex;

namespace FensaBex.Common
{
    public class CoreBase : MonoBehaviour
    {
       
        #region Field Properties
        public bool destroyed { get; set; }
        #endregion

        #region Method
        protected virtual void Awake()
        {
           
        }

        protected virtual void Start()
        {
            
        }
        
        internal virtual void Dispose()
        {
                destroyed = true;
        }

        protected virtual void OnDestroy()
        {
           
            destroyed = true;
        }
        #endregion
    }
}
