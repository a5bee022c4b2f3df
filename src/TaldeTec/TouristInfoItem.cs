/*
 * Shows one tourist's name and certificate number as a selectable row and passes selection changes
 * to a shared AddTouristCtrl. Each toggle change asks the controller to add or remove this entry,
 * then publishes a RefreshTogglesEvent carrying the controller's result. Every subscribed item
 * then enables or disables its own toggle, unless that toggle is already on. SetData must run
 * before the toggle or edit button is used, since both rely on the stored dto and controller.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;

namespace TaldeTec
{
    public class TouristInfoItem : uFrameComponent
    {
        [SerializeField]
        Text             nameText;
        [SerializeField]
        Text             idCardText;
        [SerializeField]
        GameObject       EditBtn;
        [SerializeField]
        Toggle           toggle;

        public EditTouristPage EditTouristPage;

        AddTouristCtrl addTouristCtrl;
        
        RealNameDto realNameDto;
        
        void Awake()
        {
            EventTriggerListener.Get(EditBtn).OnClick += (o) => { EditTouristPage.OpenPage(realNameDto,addTouristCtrl); };
            toggle.onValueChanged.AddListener(ToggleValueChanged);
            this.OnEvent<RefreshTogglesEvent>().Subscribe(RefreshToggleOpeation).DisposeWith(this);
        }

        public void SetData(RealNameDto realNameDto,AddTouristCtrl addTouristCtrl)
        {
            // Resetting isOn before the new data is stored raises ToggleValueChanged with the
            // previous dto and controller if the toggle was on, so that earlier entry is removed
            // first.
            toggle.isOn = false;
            this.realNameDto = realNameDto;
            this.addTouristCtrl = addTouristCtrl;
            nameText.text = realNameDto.name;
            idCardText.text = realNameDto.cert_no;
        }

        void ToggleValueChanged(bool isOn)
        {
            bool result ;
            if (isOn)
            {
                result =  addTouristCtrl.AddSelectTourist(realNameDto);
            }
            else
            {
                result =  addTouristCtrl.RemoveTourist(realNameDto);
            }
            Publish(new RefreshTogglesEvent() { allow = result });
        }

        void RefreshToggleOpeation(RefreshTogglesEvent evt)
        {
            // Checked toggles stay interactable so they can still be cleared; only unchecked ones
            // take evt.allow from the latest add or remove result.
            if (!toggle.isOn)
            {
                toggle.interactable = evt.allow;
            }
        }
    }

    public class RefreshTogglesEvent
    {
        public bool allow;
    }
}
