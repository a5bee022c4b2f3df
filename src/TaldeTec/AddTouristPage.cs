/*
 * Overlay form for entering a new tourist's name and ID number, shown and hidden by scale.
 * OpenPage must run before a save because it supplies the controller and the parent screen that
 * the save uses. A successful save refreshes the parent list, hides the form and clears it.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class AddTouristPage : MonoBehaviour
    {
        public InputField nameText;
        public InputField idCardText;

        public GameObject SaveBtn;
        public GameObject ExitBtn;

        AddTouristCtrl     AddTouristCtrl;

        AddTouristInfoGui AddTouristInfoGui;
        

        void Awake()
        {
            EventTriggerListener.Get(SaveBtn).OnClick  += SaveBtnOnClick;
            EventTriggerListener.Get(ExitBtn).OnClick  += ClosePage;
        }

        public void OpenPage(AddTouristInfoGui addTouristInfoGui, AddTouristCtrl addTouristCtrl)
        {
            this.AddTouristInfoGui = addTouristInfoGui;
            this.AddTouristCtrl    = addTouristCtrl;
            transform.localScale = Vector3.one;
        }

        async void SaveBtnOnClick(GameObject obj)
        {
            // Blank fields stop here with a toast, and no request is sent.
            if (string.IsNullOrEmpty(nameText.text) || string.IsNullOrEmpty(idCardText.text))
            {
                TipManager.Instance.Toast("姓名或身份证号不得为空");
                return;
            }
            bool result = await AddTouristCtrl.AddTouristInfo(nameText.text,idCardText.text,1);
            // On failure the form stays open with its text, so the user can correct the entry and
            // save again.
            if (result)
            {
                AddTouristInfoGui.RefreshMainUI();
                transform.localScale = Vector3.zero;
                nameText.text  = "";
                idCardText.text = "";
            }
            else
            {
                TipManager.Instance.Toast("实名信息错误");
            }
        }
        void ClosePage(GameObject obj)
        {
            // Closing also clears the fields, so the next open starts blank.
            transform.localScale = Vector3.zero;
            nameText.text  = "";
            idCardText.text = "";
        }
    }
}
