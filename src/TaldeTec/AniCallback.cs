/*
 * Relays an animation-end event to whatever Action is assigned to Callback.
 */
using System;
using UnityEngine;
namespace TaldeTec
{
    public class AniCallback : MonoBehaviour
    {
        public Action Callback;

        public void AniEnd()
        {
            Callback?.Invoke();
        }
    }
}
