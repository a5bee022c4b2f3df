/*
 * Hides its GameObject at start and reactivates it after a delay of Random.value passed to
 * TaldeTec.UniRxUtils.Delay.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class PauseObject : MonoBehaviour
    {
        void Start()
        {
            if (this.gameObject != null && this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
                global::TaldeTec.UniRxUtils.Delay(UnityEngine.Random.value, () =>
                {
                    if (this.gameObject != null)
                    {
                        // Start runs once per component, so reactivation does not hide the object
                        // again.
                        this.gameObject.SetActive(true);
                    }
                }, this.gameObject);
            }
        }
    }
}
