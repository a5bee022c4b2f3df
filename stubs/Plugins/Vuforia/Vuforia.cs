// Stand-in for the Vuforia engine (classic API), written from the game's calls. There is no camera:
// Vuforia "starts" on the next frame after a VuforiaBehaviour is enabled, and the AR camera is the
// behaviour's transform. A found target comes from the host (the Player's console) as a message.
using System;
using UnityEngine;

namespace Vuforia
{
    public class VuforiaBehaviour : MonoBehaviour
    {
        public static VuforiaBehaviour Instance { get; private set; }

        void OnEnable()
        {
            Instance = this;
            EngineHost.Post(() => { if (this != null && enabled) VuforiaARController.Instance.Start(); });
        }

        void OnDisable()
        {
            VuforiaARController.Instance.Pause(true);
        }
    }

    public class VuforiaARController
    {
        public static VuforiaARController Instance { get; } = new VuforiaARController();

        Action m_Started;
        Action<bool> m_Paused;

        public bool HasStarted { get; private set; }

        public void RegisterVuforiaStartedCallback(Action callback) { m_Started += callback; if (HasStarted) callback(); }
        public void UnregisterVuforiaStartedCallback(Action callback) { m_Started -= callback; }
        public void RegisterOnPauseCallback(Action<bool> callback) { m_Paused += callback; }
        public void UnregisterOnPauseCallback(Action<bool> callback) { m_Paused -= callback; }

        internal void Start()
        {
            bool first = !HasStarted;
            HasStarted = true;
            if (first) m_Started?.Invoke();
            else m_Paused?.Invoke(false);
        }

        internal void Pause(bool paused)
        {
            if (HasStarted) m_Paused?.Invoke(paused);
        }
    }

    public class VuforiaManager
    {
        public static VuforiaManager Instance { get; } = new VuforiaManager();

        public Transform ARCameraTransform
        {
            get { return VuforiaBehaviour.Instance != null ? VuforiaBehaviour.Instance.transform : null; }
        }
    }
}
