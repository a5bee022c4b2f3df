/*
 * Shows one registered tourist and lets the user delete it from the list it was given.
 */
using System.Collections.Generic;
using FensaBex.TaldeTec;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class RealNameInfoItem : uFrameComponent
    {
        [SerializeField]
        private Text nameText;
        [SerializeField]
        private Text idCardText;
        [SerializeField]
        private GameObject DelBtn;

        private List<RealNameDto> realNameDtoList;

        private RealNameDto realNameDto;

        void Awake()
        {
            EventTriggerListener.Get(DelBtn).OnClick += DelBtnOnClick;
        }

        /// <summary>
        /// realNameDtos is kept by reference, so a deletion changes the caller's list itself.
        /// </summary>
        public void SetData(RealNameDto realNameDto, List<RealNameDto> realNameDtos)
        {
            this.realNameDto = realNameDto;
            realNameDtoList = realNameDtos;
            nameText.text = realNameDto.name;
            idCardText.text = realNameDto.cert_no;
        }

        private void DelBtnOnClick(GameObject obj)
        {
            // Removes the first equal entry and publishes that same list, which TicketItemInfo
            // takes back and redraws.
            realNameDtoList.Remove(realNameDto);
            Publish(new CompleteSelectEvent() { realNameDtos = realNameDtoList });
        }
    }
}
