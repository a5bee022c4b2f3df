/*
 * Overlay form for changing or deleting one existing tourist record, shown and hidden by scale.
 * OpenPage loads the record into the fields and keeps it for the delete. The parent screen is not
 * passed in; it comes from the public AddTouristInfoGui field. A delete goes through a
 * confirmation view, and a save or delete that succeeds refreshes the parent list and closes the
 * form.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class EditTouristPage : MonoBehaviour
    {
        public InputField nameText;
        public InputField idCardText;

        public GameObject SaveBtn;
        public GameObject DelBtn;
        public GameObject ExitBtn;

        AddTouristCtrl AddTouristCtrl;
        /// <summary>
        /// This class never assigns this field, so it has to be wired from outside, such as in the
        /// Inspector, before a save or delete succeeds.
        /// </summary>
        public AddTouristInfoGui AddTouristInfoGui;

        RealNameDto realNameDto;

        public GameObject deleteView;
        public GameObject ensureDeleteBtn;
        public GameObject cancelDeleteBtn;

        void Awake()
        {
            EventTriggerListener.Get(SaveBtn).OnClick  += SaveBtnOnClick;
            EventTriggerListener.Get(DelBtn).OnClick  += DelBtnOnClick;
            EventTriggerListener.Get(ExitBtn).OnClick  += ClosePage;

            EventTriggerListener.Get(ensureDeleteBtn).OnClick  += EnsureDelete;
            EventTriggerListener.Get(cancelDeleteBtn).OnClick  += CancelBtnOnClick;
        }

        public void OpenPage(RealNameDto realNameDto, AddTouristCtrl addTouristCtrl)
        {
            this.AddTouristCtrl = addTouristCtrl;
            this.realNameDto    = realNameDto;
            nameText.text       = realNameDto.name;
            idCardText.text     = realNameDto.cert_no;
            // The delete confirmation view is left as it was; only its own buttons show or hide
            // it.
            transform.localScale = Vector3.one;
        }

        async void SaveBtnOnClick(GameObject obj)
        {
            if (string.IsNullOrEmpty(nameText.text) || string.IsNullOrEmpty(idCardText.text))
            {
                TipManager.Instance.Toast("姓名或身份证号不得为空");
                return;
            }
            // Saves through the same controller call, with the same third argument, as the add
            // page.
            bool result = await AddTouristCtrl.AddTouristInfo(nameText.text,idCardText.text,1);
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

        void DelBtnOnClick(GameObject obj)
        {
            deleteView.transform.localScale = Vector3.one;
        }
        
        void CancelBtnOnClick(GameObject obj)
        {
            deleteView.transform.localScale = Vector3.zero;
        }

        async void EnsureDelete(GameObject obj)
        {
            bool rusult = await AddTouristCtrl.DelRealNameInfoById(realNameDto.id);
            // A failed delete shows no message and keeps both the form and the confirmation view
            // open.
            if (rusult)
            {
                TipManager.Instance.Toast("成功删除游客");
                deleteView.transform.localScale = Vector3.zero;
                AddTouristInfoGui.RefreshMainUI();
                transform.localScale = Vector3.zero;
                nameText.text  = "";
                idCardText.text = "";
            }
        }
        void ClosePage(GameObject obj)
        {
            transform.localScale = Vector3.zero;
            nameText.text  = "";
            idCardText.text = "";
        }
    }
}
