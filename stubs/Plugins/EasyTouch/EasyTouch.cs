// Stand-in for EasyTouch 5 (HedgehogTeam.EasyTouch), written from the game's calls: the UI element
// under a screen position is the object the host's pointer points at; pinch and twist events are
// raised by the host; QuickDrag keeps its drag events.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace HedgehogTeam.EasyTouch
{
    public class Finger
    {
        public int fingerIndex;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public class Gesture : Finger
    {
        public float deltaPinch;
        public float twistAngle;
        public GameObject pickedUIElement;
    }

    public class EasyTouch : MonoBehaviour
    {
        public delegate void PinchHandler(Gesture gesture);
        public delegate void PinchEndHandler(Gesture gesture);
        public delegate void TwistEndHandler(Gesture gesture);

        public static event PinchHandler On_Pinch;
        public static event PinchEndHandler On_PinchEnd;
        public static event TwistEndHandler On_TwistEnd;

        static EasyTouch s_Instance;

        public static EasyTouch instance
        {
            get
            {
                if (s_Instance == null)
                {
                    var go = new GameObject("EasyTouch");
                    DontDestroyOnLoad(go);
                    s_Instance = go.AddComponent<EasyTouch>();
                }
                return s_Instance;
            }
        }

        /// <summary>The UI object under the position: the host's pointer target, when the pointer is there.</summary>
        public GameObject GetFirstUIElement(Vector2 position)
        {
            var target = EventSystem.PointerTarget;
            return target != null && target.activeInHierarchy ? target : null;
        }

        public Finger GetFinger(int fingerIndex)
        {
            return Input.GetMouseButton(0) || Input.GetMouseButtonDown(0) ? new Finger { fingerIndex = fingerIndex, position = Input.mousePosition } : null;
        }

        public static int GetTouchCount() { return Input.GetMouseButton(0) ? 1 : 0; }

        /// <summary>Host: a two-finger pinch of the given size.</summary>
        public static void HostPinch(float deltaPinch)
        {
            var g = new Gesture { deltaPinch = deltaPinch, position = Input.mousePosition };
            On_Pinch?.Invoke(g);
            On_PinchEnd?.Invoke(g);
        }
    }

    public class QuickDrag : MonoBehaviour
    {
        [Serializable] public class OnDragStart : UnityEvent<Gesture> { }
        [Serializable] public class OnDrag : UnityEvent<Gesture> { }
        [Serializable] public class OnDragEnd : UnityEvent<Gesture> { }

        public OnDragStart onDragStart = new OnDragStart();
        public OnDrag onDrag = new OnDrag();
        public OnDragEnd onDragEnd = new OnDragEnd();
        public bool enablePickOverUI;
        public bool isStopOncollisionEnter;
    }
}
