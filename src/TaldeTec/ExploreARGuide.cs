/*
 * Drives an AR explore guide overlay whose parts are looked up by name through GameObjectRef in
 * Awake. SetGuideExplore shows or hides the first guide and, on iPhone X class devices, publishes
 * a ShowArGuideMaskEvent with the same open state through the uFrame kernel. Each of the two click
 * areas closes that mask on such devices and forwards a click to ExploreRoleItemGui, passing
 * either OkBtn or the dialog background object as the clicked target. Until Awake has filled
 * _guideExplore1, SetGuideExplore does nothing, and clicks are ignored while no ExploreRoleItemGui
 * is assigned.
 */
using UnityEngine;
using FensaBex.Common;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ExploreARGuide : MonoBehaviour
    {
        public ExploreRoleItemGui ExploreRoleItemGui;
        public GameObject OkBtn;
        public Image DialogContextBG;

        private GameObject _guideExplore1;
        private GameObject _guideExplore2;
        private GameObject _guideExplore3;

        private Transform _rect;

        private bool _isAwake;

        void Awake()
        {
            GameObjectRef objectRef = GetComponent<GameObjectRef>();
            _guideExplore1 = objectRef["GuideExplore1"];
            _guideExplore2 = objectRef["GuideExplore2"];
            _guideExplore3 = objectRef["GuidePerson"];
            _rect = objectRef["Rect3"].transform;
            EventTriggerListener.Get(objectRef["Rect"]).OnClick += Rect_Btn;
            EventTriggerListener.Get(objectRef["Rect2"]).OnClick += Rect2_Btn;
        }

        /// <summary>
        /// Each call lowers _rect by a further 42 units, since it subtracts from the current
        /// position; building the Vector3 from two values also resets its z to 0.
        /// </summary>
        private void SetMaterial()
        {
            if (SafeAreaPanel.isIphoneXDevice)
            {
                _rect.localPosition = new Vector3(_rect.localPosition.x, _rect.localPosition.y - 42);
            }
        }


        public void SetGuideExplore(bool isAction)
        {
            if (_guideExplore1 != null)
            {
                if (SafeAreaPanel.isIphoneXDevice)
                {
                    uFrameKernel.Instance.Publish(new ShowArGuideMaskEvent() { IsOpen = isAction });
                }

                _guideExplore1.SetActive(isAction);
            }
        }

        public void SetGuideExplore2(bool isAction)
        {
        }

        public void SetGuideExplore3(bool isAction)
        {
        }

        void Rect_Btn(GameObject obj)
        {
            // Without an assigned ExploreRoleItemGui the click neither closes the mask nor
            // forwards anything.
            if (ExploreRoleItemGui != null)
            {
                if (SafeAreaPanel.isIphoneXDevice)
                {
                    uFrameKernel.Instance.Publish(new ShowArGuideMaskEvent() { IsOpen = false });
                }

                ExploreRoleItemGui.OnClick(OkBtn);
            }
        }

        void Rect2_Btn(GameObject obj)
        {
            if (ExploreRoleItemGui != null)
            {
                SetGuideExplore3(false);

                if (SafeAreaPanel.isIphoneXDevice)
                {
                    uFrameKernel.Instance.Publish(new ShowArGuideMaskEvent() { IsOpen = false });
                }

                // Passing the dialog background object, not OkBtn, lets ExploreRoleItemGui tell
                // this click area apart from the other one.
                ExploreRoleItemGui.OnClick(DialogContextBG.gameObject);
                
            }
        }
    }
}
