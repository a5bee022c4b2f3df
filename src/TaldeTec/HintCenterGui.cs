/*
 * Several hint popups in one window. Init hides every hint child and points four close buttons at
 * CloseGui. SetArgs reads a HintType from the first argument, and ShowHint then activates the
 * matching child. Closing goes through ReleaseGui rather than Close.
 */
using FensaBex.Common;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    ///   各种弹窗提示的窗口合集（主要配合引导动画使用，用于灰层较深的窗口提示，代替瞬间变黑的黑色提示窗口）
    /// ///用之前，将对应节点拿到uiloadGui界面供uiManager拿取
    /// </summary>
    
    public class HintCenterGui : BaseGui
    {
        private GameObject headSetHint;
        private GameObject playingMethod;

        private HintType hintType;

        public override void Init()
        {
            base.Init();
            var go = GetComponent<GameObjectRef>();
            headSetHint = go["HeadSetHint"];
            playingMethod = go["PlayingMethod"];
            
            headSetHint.SetActive(false);
            playingMethod.SetActive(false);
            
            EventTriggerListener.Get(go["CloseBtn1"]).OnClick += CloseGui;
            EventTriggerListener.Get(go["CloseBtn2"]).OnClick += CloseGui;
            EventTriggerListener.Get(go["CloseBtn3"]).OnClick += CloseGui;
            EventTriggerListener.Get(go["CloseBtn4"]).OnClick += CloseGui;
        }

        public override void SetArgs()
        {
            base.SetArgs();
            
            // args[0] is turned into text and parsed as an integer, so a boxed int or a numeric
            // string both work, while non-numeric text throws. With no args, the hintType kept
            // from an earlier call is shown, or the default value on first use.
            if (args.Length >= 1)
            {
                 hintType= (HintType)int.Parse(args[0].ToString());
            }
            ShowHint(hintType);
        }

        /// <summary>根据类型，显示对应的提示弹窗</summary>
        /// <param name="hintType">Hint type.</param>
        private void ShowHint(HintType hintType)
        {
            switch (hintType)
            {
                case HintType.HeadSetHint:
                    headSetHint.SetActive(true);
                    break;
                case HintType.PlayingMethod:
                    playingMethod.SetActive(true);
                    break;
                // A type with no case shows nothing.
                default:
                    break;
            }
        }

        private void CloseGui(GameObject obj)
        {  
            GuiManager.Instance.ReleaseGui(this);
        }
    }
}
