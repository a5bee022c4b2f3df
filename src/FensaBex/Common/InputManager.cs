/*
 * Lazily provides one InputManager component on a GameObject named "InputManager". Its Update maps
 * the Android back key to closing the front-most pop-up, or else the top screen.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

namespace FensaBex.Common
{
    public class InputManager : uFrame.Kernel.uFrameComponent
    {
        private static InputManager instance;
        private bool destroyed { get; set; }

        private const string MonoSingleName = "InputManager";
        private static GameObject monoSingle;
        public static bool HasInstance
        {
            get
            {
                // Checks without creating the instance, unlike Instance.
                return instance != null;
            }
        }

        public static InputManager InitInstance()
        {
            return InputManager.Instance;
        }

        public static InputManager Instance
        {
            get
            {
                if (monoSingle == null)
                {
                    // An existing object with this name is reused; otherwise a new one is made
                    // under CoreMgr.
                    monoSingle = GameObject.Find(MonoSingleName);
                    if (monoSingle == null)
                    {
                        monoSingle = new GameObject();
                        monoSingle.name = MonoSingleName;
                        monoSingle.transform.SetParent(CoreMgr.Instance.transform);    //让InputManager成为CoreMgr子节点
                    }
                }

                if (instance == null)
                {
                    instance = monoSingle.GetComponent<InputManager>();
                    if (instance == null)
                    {
                        instance = monoSingle.AddComponent<InputManager>();
                    }

                    // DontDestroyOnLoad applies only to a root object. A found object without a
                    // parent is kept across scene loads, while the one created above lives under
                    // CoreMgr.
                    if (monoSingle.transform.parent == null)
                    {
                        DontDestroyOnLoad(monoSingle);
                    }
                }
                return instance;
            }
        }

        protected virtual void Awake()
        {
        }
        void Update()
        {
            // The Escape key code is how the Android back button arrives here.
            if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
            {
                CloseScreen();
            }
        }

        internal void CloseScreen()
        {
            // A TipManager pop-up in front takes priority and consumes the back press; otherwise
            // GuiManager.ClosePop handles the back stack.
            if (TipManager.Instance.IsNewPopFront()) {
                TipManager.Instance.CloseNewPop();
                return;
            }

            GuiManager.Instance.ClosePop();
        }

    }
}
