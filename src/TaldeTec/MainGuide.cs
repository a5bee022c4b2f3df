/*
 * A step-by-step main screen guide whose progress lives in _index. A click on any of the four
 * areas advances it: at step 0 guide 1 gives way to guide 2; at step 1 guide 2 is hidden, the
 * whole guide object is deactivated, guide 0 is marked complete in SettingService, and users whose
 * PayCode is not Gold get VipInterestsGui opened. Opening the Main footer panel while _index is 3
 * shows guide 4 and moves _index to 4.
 */
using FensaBex.Common;
using UniRx;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    public class MainGuide : uFrameComponent
    {
        private GameObject _guide1;
        private GameObject _guide2;
        private GameObject _guide3;
        private GameObject _guide4;

        private PayService _payService;

        private int _index;

        void Awake()
        {
            _payService = uFrameKernel.Container.Resolve<PayService>();
            GameObjectRef objectRef = GetComponent<GameObjectRef>();

            _guide1 = objectRef["Guide1"];
            _guide2 = objectRef["Guide2"];
            _guide3 = objectRef["Guide3"];
            _guide4 = objectRef["Guide4"];

            EventTriggerListener.Get(objectRef["Rect1"].gameObject).OnClick += Click_Btn;
            EventTriggerListener.Get(objectRef["Bg2"].gameObject).OnClick += Click_Btn;
            EventTriggerListener.Get(objectRef["Rect3"].gameObject).OnClick += Click_Btn;
            EventTriggerListener.Get(objectRef["Rect4"].gameObject).OnClick += Click_Btn;

            // The subscription is tied to this component through DisposeWith, so it ends along
            // with it.
            this.OnEvent<OpenMainFooterPanelEvent>().Subscribe(Mine).DisposeWith(this);
        }

        void Mine(OpenMainFooterPanelEvent evt)
        {
            if (evt.PanelType == FooterPanelType.Main)
            {
                // Only reacts at step 3; any other step, or any other footer panel type, leaves
                // the guide unchanged.
                if (_index == 3)
                {
                    _guide4.SetActive(true);
                    _index ++;
                }
            }
        }

        void Click_Btn(GameObject obj)
        {
            if (_index == 0)
            {
                _index ++;
                _guide1.SetActive(false);
                _guide2.SetActive(true);
            }
            else if (_index == 1)
            {
                _index ++;
                _guide2.SetActive(false);
                // Deactivating the object ends the click flow, so later steps can only advance
                // through Mine.
                gameObject.SetActive(false);

                SettingService.Instance.SetGuideComplete(0);

                if (UserService.Instance.PayCode != PayCode.Gold)
                {
                    GuiManager.Instance.Open<VipInterestsGui>();
                }
            }
        }
    }
}
